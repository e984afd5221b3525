/*
 * Holds one row of facility and account descriptions, a name, period, company, facility, account,
 * sub-account, voucher, line number and amount, all numbers as decimals.
 */
namespace EvviLin.Models
{
    public class HRP0010
    {
        public string FAC_DESCR { get; set; }
        public string ACCT_DESC { get; set; }
        public string NAME { get; set; }
        public decimal PERIOD { get; set; }
        public decimal COMPANY { get; set; }
        public decimal FACILITY { get; set; }
        public decimal ACCOUNT { get; set; }
        public decimal SUB_ACCT { get; set; }
        public decimal VOUCHER { get; set; }
        public decimal LINE_NBR { get; set; }
        public decimal AMOUNT { get; set; }
    }
}
