/*
 * Holds six decimal values in FRM and TO pairs, with a second TO pair suffixed 1; nothing checks
 * that any of them is set or that the pairs differ.
 */
namespace EvviLin.Models
{
    public class EQPCUSTTO
    {
        public decimal FRMCUSTNBR { get; set; }
        public decimal FRMCNTCNBR { get; set; }
        public decimal TOCUSTNBR { get; set; }
        public decimal TOCNTCNBR { get; set; }
        public decimal TOCUSTNBR1 { get; set; }
        public decimal TOCNTCNBR1 { get; set; }
    }
}
