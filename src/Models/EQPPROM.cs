/*
 * Plain record of PR-prefixed values; PRSORT is decimal, and the two DateTime members PRBDAT and
 * PREDAT are independent, with no check on their order.
 */
using System;

namespace EvviLin.Models
{
    public class EQPPROM
    {
        public string PRSTFG { get; set; }
        public decimal PRSORT { get; set; }
        public string PRCODE { get; set; }
        public string PRSDSC { get; set; }
        public string PRLDSC { get; set; }
        public DateTime PRBDAT { get; set; }
        public DateTime PREDAT { get; set; }
    }
}
