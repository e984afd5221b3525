/*
 * Groups equipment fields under a title with a sort position. The field collection starts empty so
 * members can be added at once.
 */
using System.Collections.Generic;

namespace EvviLin.Models
{
    public class FIELDGROUP
    {
        public FIELDGROUP()
        {
            this.EQUIPMENTFIELDs = new HashSet<EQUIPMENTFIELD>();
        }
    
        public int FIELDGROUPID { get; set; }
        public string TITLE { get; set; }
        public int ORDERBY { get; set; }
    
        public virtual ICollection<EQUIPMENTFIELD> EQUIPMENTFIELDs { get; set; }
    }
}
