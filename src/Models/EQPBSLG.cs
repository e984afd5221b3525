/*
 * Holds five members with no behavior: two strings, BSSTAT and BSTEXT, and three decimal values.
 */
namespace EvviLin.Models
{
    public class EQPBSLG
    {
        public string BSSTAT { get; set; }
        public decimal BSSALE { get; set; }
        public decimal BSCSGN { get; set; }
        public decimal BSSCSN { get; set; }
        public string BSTEXT { get; set; }
    }
}
