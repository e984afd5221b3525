/*
 * Plain data holder for one EH-prefixed record plus an int CONSIGNORID, with no methods or checks,
 * so every value is exactly what was assigned. Numeric members such as EHSAL_, EHCSGN and EHPHON
 * are decimal, the rest of the text members are strings that start null, and the two stamps are
 * split into a DateTime and a TimeSpan each.
 */
using System;

namespace EvviLin.Models
{
    public class EQPCHDR
    {
        /// <summary>
        /// CONSIGNORID is the only int member and the only one without the EH prefix.
        /// </summary>
        public int CONSIGNORID { get; set; }
        public string EHSTFG { get; set; }
        public decimal EHSAL_ { get; set; }
        public string EHDVID { get; set; }
        public decimal EHCSGN { get; set; }
        public decimal EHDCNT { get; set; }
        public string EHSRCH { get; set; }
        public string EHNAME { get; set; }
        public string EHCNTC { get; set; }
        public string EHADR1 { get; set; }
        public string EHADR2 { get; set; }
        public string EHCITY { get; set; }
        public string EHST { get; set; }
        public string EHZIPC { get; set; }
        /// <summary>
        /// EHPHON, EHFAX_ and EHOTPH are decimal, so any value held here is a number and keeps no
        /// leading zeros or separators.
        /// </summary>
        public decimal EHPHON { get; set; }
        public decimal EHFAX_ { get; set; }
        public decimal EHOTPH { get; set; }
        public string EHEMAIL { get; set; }
        public string EHSLSM { get; set; }
        public string EHTTLD { get; set; }
        public string EHTTLS { get; set; }
        public string EHEQAR { get; set; }
        public string EHPWRA { get; set; }
        /// <summary>
        /// EHCMMT and EHCMT2 through EHCMT5 are five separate string slots, not a collection, so
        /// code that handles all of them has to name each one.
        /// </summary>
        public string EHCMMT { get; set; }
        public string EHCMT2 { get; set; }
        public string EHCMT3 { get; set; }
        public string EHCMT4 { get; set; }
        public string EHCMT5 { get; set; }
        public string EHEXP1 { get; set; }
        public decimal EHEXP2 { get; set; }
        public string EHFLG1 { get; set; }
        public string EHFLG2 { get; set; }
        public string EHUSER { get; set; }
        /// <summary>
        /// EHCRTD with EHCRTT and EHCHGD with EHCHGT each split one moment into a date and a time;
        /// combine them as EHCRTD.Date + EHCRTT.
        /// </summary>
        public TimeSpan EHCRTT { get; set; }
        public DateTime EHCRTD { get; set; }
        public TimeSpan EHCHGT { get; set; }
        public DateTime EHCHGD { get; set; }
        public string EHCHPRM { get; set; }
        public string EHCHRSN { get; set; }
        public decimal EHLSTCM { get; set; }
    }
}
