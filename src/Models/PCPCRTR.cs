/*
 * Holds one record of CT-prefixed text, decimal, DateTime and TimeSpan auto-properties. Unset
 * value types read 0, DateTime.MinValue or TimeSpan.Zero.
 */
using System;

namespace EvviLin.Models
{
    public partial class PCPCRTR
    {
        public string CTSTAT { get; set; }
        /// <summary>
        /// CTSAL_ and CTSEQ_ are decimals with the same stems and type as TRSAL_ and TRSEQ_ in
        /// PCPTRAN.
        /// </summary>
        public decimal CTSAL_ { get; set; }
        public decimal CTSEQ_ { get; set; }
        public decimal CTCRDT { get; set; }
        public decimal CTCNTC { get; set; }
        public decimal CTCSGN { get; set; }
        public decimal CTGROP { get; set; }
        public decimal CTTYPE { get; set; }
        public decimal CTLOT_ { get; set; }
        public string CTLOTA { get; set; }
        public string CTSSRL { get; set; }
        public string CTACCT { get; set; }
        public string CTCNAM { get; set; }
        public decimal CTCHK_ { get; set; }
        public DateTime CTCDAT { get; set; }
        public string CTCNM { get; set; }
        public decimal CTPHON { get; set; }
        public decimal CTFAX_ { get; set; }
        public string CTPOPC { get; set; }
        public decimal CTPAMT { get; set; }
        public DateTime CTPDAT { get; set; }
        public string CTLTRC { get; set; }
        public string CTCMMT { get; set; }
        public string CTCMT2 { get; set; }
        public string CTFLG1 { get; set; }
        public string CTFLG2 { get; set; }
        public string CTUSER { get; set; }
        /// <summary>
        /// CTCRTT with CTCRTD, then CTCHGT with CTCHGD, each pair a TimeSpan and a DateTime, with
        /// the time listed first.
        /// </summary>
        public TimeSpan CTCRTT { get; set; }
        public DateTime CTCRTD { get; set; }
        public TimeSpan CTCHGT { get; set; }
        public DateTime CTCHGD { get; set; }
    }
}
