/*
 * Queue entity with a description, an ACTIVE text flag and an ORDERBY integer. Its constructor
 * gives each of its three collections an empty HashSet, linking it to equipment fields, roles and
 * statuses.
 */
using System.Collections.Generic;

namespace EvviLin.Models
{
    public partial class QUEUE
    {
        public QUEUE()
        {
            QUEUE_EQUIPMENTFIELD = new HashSet<QUEUE_EQUIPMENTFIELD>();
            ROLE_QUEUE = new HashSet<ROLE_QUEUE>();
            STATUS = new HashSet<STATUS>();
        }

        public int QUEUEID { get; set; }
        public string DESCRIPTION { get; set; }
        public string ACTIVE { get; set; }
        public int ORDERBY { get; set; }

        public virtual ICollection<QUEUE_EQUIPMENTFIELD> QUEUE_EQUIPMENTFIELD { get; set; }
        public virtual ICollection<ROLE_QUEUE> ROLE_QUEUE { get; set; }
        public virtual ICollection<STATUS> STATUS { get; set; }
    }
}
