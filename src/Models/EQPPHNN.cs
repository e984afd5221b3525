/*
 * Holds six settable members, PHCUST, PHCNTC and PHNUMB as decimals and three strings, with no
 * behavior.
 */
namespace EvviLin.Models
{
    public class EQPPHNN
    {
        public string PHSTAT { get; set; }
        public decimal PHCUST { get; set; }
        public decimal PHCNTC { get; set; }
        public decimal PHNUMB { get; set; }
        public string PHCSRH { get; set; }
        public string PHPCOD { get; set; }
    }
}
