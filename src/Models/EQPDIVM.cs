/*
 * Plain record of DM-prefixed values with an int DIVISIONID and no behavior. Its middle section is
 * 25 numbered pairs, DMTI01 with DMET01 through DMTI25 with DMET25, each a decimal paired with a
 * string and held as separate properties rather than an array. The create and change stamps are
 * split into DateTime date parts and TimeSpan time parts.
 */
using System;

namespace EvviLin.Models
{
    public class EQPDIVM
    {
        /// <summary>
        /// DIVISIONID is the only int member; every other numeric member is decimal.
        /// </summary>
        public int DIVISIONID { get; set; }
        public string DMSTAT { get; set; }
        public string DMDVID { get; set; }
        public string DMNAME { get; set; }
        public string DMADR1 { get; set; }
        public string DMADR2 { get; set; }
        public string DMCITY { get; set; }
        public string DMST { get; set; }
        public string DMZIPC { get; set; }
        /// <summary>
        /// DMPHON and DMFAX_ are decimal, so they hold plain numbers and keep no leading zeros or
        /// separators.
        /// </summary>
        public decimal DMPHON { get; set; }
        public decimal DMFAX_ { get; set; }
        public string DMWEBS { get; set; }
        /// <summary>
        /// Because the 25 pairs are distinct properties, handling them in a loop needs reflection
        /// or an explicit list of all 50 names; the number is always two digits, so pair 7 is found
        /// with "DMTI" + 7.ToString("00"), giving DMTI07, and likewise DMET07.
        /// </summary>
        public decimal DMTI01 { get; set; }
        public string DMET01 { get; set; }
        public decimal DMTI02 { get; set; }
        public string DMET02 { get; set; }
        public decimal DMTI03 { get; set; }
        public string DMET03 { get; set; }
        public decimal DMTI04 { get; set; }
        public string DMET04 { get; set; }
        public decimal DMTI05 { get; set; }
        public string DMET05 { get; set; }
        public decimal DMTI06 { get; set; }
        public string DMET06 { get; set; }
        public decimal DMTI07 { get; set; }
        public string DMET07 { get; set; }
        public decimal DMTI08 { get; set; }
        public string DMET08 { get; set; }
        public decimal DMTI09 { get; set; }
        public string DMET09 { get; set; }
        public decimal DMTI10 { get; set; }
        public string DMET10 { get; set; }
        public decimal DMTI11 { get; set; }
        public string DMET11 { get; set; }
        public decimal DMTI12 { get; set; }
        public string DMET12 { get; set; }
        public decimal DMTI13 { get; set; }
        public string DMET13 { get; set; }
        public decimal DMTI14 { get; set; }
        public string DMET14 { get; set; }
        public decimal DMTI15 { get; set; }
        public string DMET15 { get; set; }
        public decimal DMTI16 { get; set; }
        public string DMET16 { get; set; }
        public decimal DMTI17 { get; set; }
        public string DMET17 { get; set; }
        public decimal DMTI18 { get; set; }
        public string DMET18 { get; set; }
        public decimal DMTI19 { get; set; }
        public string DMET19 { get; set; }
        public decimal DMTI20 { get; set; }
        public string DMET20 { get; set; }
        public decimal DMTI21 { get; set; }
        public string DMET21 { get; set; }
        public decimal DMTI22 { get; set; }
        public string DMET22 { get; set; }
        public decimal DMTI23 { get; set; }
        public string DMET23 { get; set; }
        public decimal DMTI24 { get; set; }
        public string DMET24 { get; set; }
        public decimal DMTI25 { get; set; }
        public string DMET25 { get; set; }
        /// <summary>
        /// DMCMMT, DMEXP1, DMFLG1 and DMFLG2 are strings while DMEXP2 is decimal, so the two EXP
        /// members cannot be assigned to each other without conversion.
        /// </summary>
        public string DMCMMT { get; set; }
        public string DMEXP1 { get; set; }
        public decimal DMEXP2 { get; set; }
        public string DMFLG1 { get; set; }
        public string DMFLG2 { get; set; }
        public string DMUSER { get; set; }
        /// <summary>
        /// DMCRTD with DMCRTT and DMCHGD with DMCHGT each split one moment into a date and a
        /// TimeSpan, combined as DMCRTD.Date + DMCRTT.
        /// </summary>
        public TimeSpan DMCRTT { get; set; }
        public DateTime DMCRTD { get; set; }
        public TimeSpan DMCHGT { get; set; }
        public DateTime DMCHGD { get; set; }
    }
}
