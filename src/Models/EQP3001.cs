/*
 * Row class for EvreVia's EQP3001 set, mixing decimal numeric columns with string text columns.
 * TRYEAR is decimal, so year arithmetic on it yields decimals, and any numeric property left unset
 * reads as 0 rather than null.
 */
namespace EvviLin.Models
{
    public class EQP3001
    {
        public decimal TRSAL_ { get; set; }
        public decimal TRTYPE { get; set; }
        public decimal TRLOT_ { get; set; }
        public decimal TRYEAR { get; set; }
        public string MKDESC { get; set; }
        public string TRSRCH { get; set; }
        public string TRMODL { get; set; }
        public string TRENGT { get; set; }
        public string TRHPWR { get; set; }
        public string TRTRNT { get; set; }
        public decimal TRLOWQ { get; set; }
        public decimal TRHIQU { get; set; }
        public decimal TRODMT { get; set; }
        public decimal TRECM { get; set; }
        public decimal TRODMTW { get; set; }
        public decimal TRHOURS { get; set; }
        public string TRSLSM { get; set; }
        public string TRCHKIN { get; set; }
    }
}
