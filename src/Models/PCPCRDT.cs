/*
 * Holds one record of CR-prefixed fields as plain auto-properties, mixing text, decimals, DateTime
 * dates and TimeSpan times, with CREDITORID as the only int. Value-typed properties are never
 * null: an unset decimal reads 0, a DateTime reads DateTime.MinValue, a TimeSpan reads
 * TimeSpan.Zero, and strings read null.
 */
using System;

namespace EvviLin.Models
{
    public partial class PCPCRDT
    {
        public string CRSTFG { get; set; }
        public int CREDITORID { get; set; }
        /// <summary>
        /// CRCRDT and CRCNTC share their stems with CTCRDT and CTCNTC in PCPCRTR, which are
        /// decimals as well.
        /// </summary>
        public decimal CRCRDT { get; set; }
        public decimal CRCNTC { get; set; }
        public decimal CRRCON { get; set; }
        public decimal CRRBCN { get; set; }
        public string CRSRCH { get; set; }
        public string CRCSRH { get; set; }
        public string CRTITL { get; set; }
        public string CRNAME { get; set; }
        public string CRFNAM { get; set; }
        public string CRLNAM { get; set; }
        public string CRMI { get; set; }
        /// <summary>
        /// Two parallel sets of six text fields follow, CRPAD1 through CRPCNY and CRMAD1 through
        /// CRMCNY, matching suffix for suffix.
        /// </summary>
        public string CRPAD1 { get; set; }
        public string CRPAD2 { get; set; }
        public string CRPCTY { get; set; }
        public string CRPSTA { get; set; }
        public string CRPZIP { get; set; }
        public string CRPCNY { get; set; }
        public string CRMAD1 { get; set; }
        public string CRMAD2 { get; set; }
        public string CRMCTY { get; set; }
        public string CRMSTA { get; set; }
        public string CRMZIP { get; set; }
        public string CRMCNY { get; set; }
        /// <summary>
        /// These four names end in an underscore, which is part of the property name as written;
        /// CRCELL beside them is also a decimal.
        /// </summary>
        public decimal CRPHN_ { get; set; }
        public decimal CRFAX_ { get; set; }
        public decimal CROPH_ { get; set; }
        public decimal CRPGR_ { get; set; }
        public decimal CRCELL { get; set; }
        public string CREMAL { get; set; }
        public string CREMNT { get; set; }
        public string CRINTA { get; set; }
        public string CRSALU { get; set; }
        public string CRSTAT { get; set; }
        public string CRWLMT { get; set; }
        public string CRIORG { get; set; }
        public string CRHUCN { get; set; }
        public string CRMFLG { get; set; }
        public decimal CRYRST { get; set; }
        public string CRCLAS { get; set; }
        public string CRPBID { get; set; }
        public string CRREGN { get; set; }
        public DateTime CRBDAT { get; set; }
        public DateTime CRADAT { get; set; }
        public string CRCHLD { get; set; }
        public string CRSNAM { get; set; }
        public string CRHOBB { get; set; }
        public DateTime CRLSAD { get; set; }
        public DateTime CRLSBD { get; set; }
        public DateTime CRLSSD { get; set; }
        /// <summary>
        /// Two parallel sets of five decimals follow, ending DB and DS, with the stems TR, TL, PN,
        /// MS and TT in the same order.
        /// </summary>
        public decimal CRTRDB { get; set; }
        public decimal CRTLDB { get; set; }
        public decimal CRPNDB { get; set; }
        public decimal CRMSDB { get; set; }
        public decimal CRTTDB { get; set; }
        public decimal CRTRDS { get; set; }
        public decimal CRTLDS { get; set; }
        public decimal CRPNDS { get; set; }
        public decimal CRMSDS { get; set; }
        public decimal CRTTDS { get; set; }
        /// <summary>
        /// Three pairs of text fields follow, CRLCT and CRLST, each pair ending in A, B and S.
        /// </summary>
        public string CRLCTA { get; set; }
        public string CRLSTA { get; set; }
        public string CRLCTB { get; set; }
        public string CRLSTB { get; set; }
        public string CRLCTS { get; set; }
        public string CRLSTS { get; set; }
        public string CRSLSM { get; set; }
        public string CRRSAL { get; set; }
        public string CRICNO { get; set; }
        public decimal CRMFDT { get; set; }
        public string CRDLRF { get; set; }
        public string CRDLRN { get; set; }
        public string CRPHBD { get; set; }
        public string CROTRF { get; set; }
        public string CRFIDS { get; set; }
        public string CRDLNM { get; set; }
        public decimal CRCRSC { get; set; }
        public DateTime CRCRSD { get; set; }
        public string CRWUID { get; set; }
        public string CRWUPW { get; set; }
        public decimal CRPRMBD { get; set; }
        public string CREXF1 { get; set; }
        public string CREXF2 { get; set; }
        public string CREXA1 { get; set; }
        public string CREXA2 { get; set; }
        public string CRREPLCK { get; set; }
        /// <summary>
        /// The record ends with a string named with USER, then DateTime fields CRCRTD and CRDSTP
        /// and TimeSpan fields CRCRTT and CRTSTP. PCPCRTR and PCPTRAN end with the same kinds of
        /// fields.
        /// </summary>
        public string CRUSER { get; set; }
        public DateTime CRCRTD { get; set; }
        public DateTime CRDSTP { get; set; }
        public TimeSpan CRCRTT { get; set; }
        public TimeSpan CRTSTP { get; set; }
        public decimal CRLSTCM { get; set; }
    }
}
