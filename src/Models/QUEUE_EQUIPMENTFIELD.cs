/*
 * Places one EQUIPMENTFIELD in a QUEUE with a list caption, an ORDERBY position and an optional
 * SORT value.
 */
namespace EvviLin.Models
{
    public partial class QUEUE_EQUIPMENTFIELD
    {
        public int QUEUE_EQUIPMENTFIELDID { get; set; }
        public int QUEUEID { get; set; }
        public int ORDERBY { get; set; }
        public string EQUIPMENTFIELD { get; set; }
        public string LISTCAPTION { get; set; }
        public int? SORT { get; set; }

        public virtual QUEUE QUEUE { get; set; }
    }
}
