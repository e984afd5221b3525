/*
 * Holds one RG-prefixed record as settable properties with no methods, checks or derived values.
 * Numeric members are decimal apart from the int RGDEPID, text members are strings that start
 * null, and the two stamps are each split into a DateTime and a TimeSpan.
 */
using System;

namespace EvviLin.Models
{
    public class EQPRGST
    {
        public string RGSTAT { get; set; }
        public decimal RGSAL_ { get; set; }
        public decimal RGBYR_ { get; set; }
        public decimal RGCNTC { get; set; }
        public decimal RGBID_ { get; set; }
        /// <summary>
        /// RGFNAME through RGCTY and RGNAMT through RGCNYT are separate members; assigning to one
        /// group never copies into the other.
        /// </summary>
        public string RGFNAME { get; set; }
        public string RGLNAME { get; set; }
        public string RGCMPY { get; set; }
        public string RGSRCH { get; set; }
        public string RGADR1 { get; set; }
        public string RGADR2 { get; set; }
        public string RGCOTY { get; set; }
        public string RGCITY { get; set; }
        public string RGST { get; set; }
        public string RGZIPC { get; set; }
        public string RGCTY { get; set; }
        /// <summary>
        /// RGCPHN, RGCFAX and RGCOPH, and RGCPHT, RGCFXT and RGCOPT below, are decimal, so they
        /// hold plain numbers without leading zeros or separators.
        /// </summary>
        public decimal RGCPHN { get; set; }
        public decimal RGCFAX { get; set; }
        public decimal RGCOPH { get; set; }
        public string RGWUID { get; set; }
        public string RGNAMT { get; set; }
        public string RGCMPT { get; set; }
        public string RGSRCT { get; set; }
        public string RGAD1T { get; set; }
        public string RGAD2T { get; set; }
        public string RGCTYT { get; set; }
        public string RGSTT { get; set; }
        public string RGZPCT { get; set; }
        public decimal RGCPHT { get; set; }
        public decimal RGCFXT { get; set; }
        public decimal RGCOPT { get; set; }
        public string RGCNYT { get; set; }
        public string RGPFLG { get; set; }
        /// <summary>
        /// RGBYRF, RGRFEE, RGWAMT and RGDEPAMT are decimal, so sums on them keep base-10 precision:
        /// 0.1m + 0.2m is exactly 0.3m.
        /// </summary>
        public decimal RGBYRF { get; set; }
        public decimal RGRFEE { get; set; }
        public string RGTAXE { get; set; }
        public string RGCRTN { get; set; }
        public string RGCONT { get; set; }
        public string RGCRCT { get; set; }
        public string RGCRST { get; set; }
        public decimal RGCRPH { get; set; }
        public string RGDLR { get; set; }
        public string RGIMPT { get; set; }
        public string RGPHBD { get; set; }
        public string RGBCCM { get; set; }
        public decimal RGWAMT { get; set; }
        public string RGEQHD { get; set; }
        public string RGSRCE { get; set; }
        public string RGSTUS { get; set; }
        public string RGPROM { get; set; }
        public string RGDLNM { get; set; }
        public string RGMFLG { get; set; }
        public string RGEMNT { get; set; }
        public string RGAPRRSN { get; set; }
        public string RGAPRBY { get; set; }
        public string RGUSER { get; set; }
        /// <summary>
        /// RGCRTD with RGCRTT and RGDSTP with RGTSTP each split one moment into a date and a
        /// TimeSpan; combine them as RGCRTD.Date + RGCRTT.
        /// </summary>
        public DateTime RGCRTD { get; set; }
        public TimeSpan RGCRTT { get; set; }
        public DateTime RGDSTP { get; set; }
        public TimeSpan RGTSTP { get; set; }
        /// <summary>
        /// RGDEPID is the only int member, while RGDEPAMT beside it is decimal.
        /// </summary>
        public int RGDEPID { get; set; }
        public decimal RGDEPAMT { get; set; }
        /// <summary>
        /// These four strings carry no length or format check here, so any text, including null, is
        /// accepted.
        /// </summary>
        public string RGCCCODE { get; set; }
        public string RGCCHOLD1 { get; set; }
        public string RGCCHOLD2 { get; set; }
        public string RGSIGPATH { get; set; }
    }
}
