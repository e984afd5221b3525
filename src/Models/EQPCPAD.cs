/*
 * Plain record of CP-prefixed values with no behavior. The numeric members, including CPCOMM,
 * CPAVGCOM and the CPTBGHT and CPTSOLD groups, are decimal, four members are DateTime, and the
 * rest are strings that start null.
 */
using System;

namespace EvviLin.Models
{
    public class EQPCPAD
    {
        public string CPSTAT { get; set; }
        public decimal CPCUST { get; set; }
        public decimal CPCNTC { get; set; }
        public string CPNAME { get; set; }
        public string CPCNAM { get; set; }
        public string CPSRCH { get; set; }
        public string CPSLSM { get; set; }
        public string CPADR1 { get; set; }
        public string CPADR2 { get; set; }
        public string CPCITY { get; set; }
        public string CPST { get; set; }
        public string CPZIPC { get; set; }
        public string CPMCNY { get; set; }
        public string CPMFLG { get; set; }
        /// <summary>
        /// CPPHNN and CPFAXN are decimal, so they hold a number and keep no leading zeros or
        /// separators.
        /// </summary>
        public decimal CPPHNN { get; set; }
        public decimal CPFAXN { get; set; }
        public decimal CPCOMM { get; set; }
        public decimal CPAVGCOM { get; set; }
        public decimal CPTOTCOM { get; set; }
        /// <summary>
        /// CPTBGHTTR, CPTBGHTTL and CPTBGHTMS sit beside CPTBGHT, and the CPTSOLD members follow
        /// the same shape; nothing here adds them up, so CPTBGHT and CPTSOLD hold whatever is
        /// assigned.
        /// </summary>
        public decimal CPTBGHTTR { get; set; }
        public decimal CPTBGHTTL { get; set; }
        public decimal CPTBGHTMS { get; set; }
        public decimal CPTBGHT { get; set; }
        public decimal CPTSOLDTR { get; set; }
        public decimal CPTSOLDTL { get; set; }
        public decimal CPTSOLDMS { get; set; }
        public decimal CPTSOLD { get; set; }
        public decimal CPTTOTL { get; set; }
        public decimal CPCORPTOT { get; set; }
        /// <summary>
        /// These four DateTime members are not nullable, so an unset value shows up as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime CPLSAD { get; set; }
        public DateTime CPLSBD { get; set; }
        public DateTime CPLSSD { get; set; }
        public DateTime CPLACT { get; set; }
        public string CPEMAIL { get; set; }
        public string CPSLSM2B { get; set; }
    }
}
