/*
 * Has the same shape as EQUIPMENTQUEUE except that SALE and SALEREPID are non-nullable ints, so an
 * unset value reads as 0.
 */
namespace EvviLin.Models
{
    public class EQUIPMENTQUEUE2
    {
        public int ROLEID { get; set; }
        public int QUEUEID { get; set; }
        public string QUEUE { get; set; }
        public int SALE { get; set; }
        public int SALEREPID { get; set; }
        public int EQUIPMENTCOUNT { get; set; }
        public int ORDERBY { get; set; }
    }
}
