/*
 * Holds a single decimal CUSTNBR per row, with no logic.
 */
namespace EvviLin.Models
{
    public partial class VBYRCSGN3Y
    {
        public decimal CUSTNBR { get; set; }
    }
}
