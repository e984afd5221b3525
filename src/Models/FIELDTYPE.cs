/*
 * Names a field type and holds the equipment fields of that type, starting with an empty set.
 */
using System.Collections.Generic;

namespace EvviLin.Models
{
    public class FIELDTYPE
    {
        public FIELDTYPE()
        {
            this.EQUIPMENTFIELDs = new HashSet<EQUIPMENTFIELD>();
        }
    
        public int FIELDTYPEID { get; set; }
        public string DESCRIPTION { get; set; }
    
        public virtual ICollection<EQUIPMENTFIELD> EQUIPMENTFIELDs { get; set; }
    }
}
