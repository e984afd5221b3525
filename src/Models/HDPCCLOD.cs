/*
 * Holds one row of amount, description, bank, invoice number, company, facility, account,
 * sub-account, employee number, period and status, with numeric codes stored as decimals.
 */
namespace EvviLin.Models
{
    public class HDPCCLOD
    {
        public decimal CCAMT { get; set; }
        public string CCDESCR { get; set; }
        public decimal CCBANK { get; set; }
        public string CCINVNBR { get; set; }
        public decimal CCCMPNBR { get; set; }
        public decimal CCFAC { get; set; }
        public decimal CCACCT { get; set; }
        public decimal CCSUBACT { get; set; }
        public string CCEMPNBR { get; set; }
        public decimal CCPERIOD { get; set; }
        public string CCSTAT { get; set; }
    }
}
