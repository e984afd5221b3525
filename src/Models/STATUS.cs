/*
 * An entity for one status. It carries its ordering and active flag, an optional queue, and the
 * EQPTRAN_STATUS rows that point to it.
 */
namespace EvviLin.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class STATUS
    {
        public STATUS()
        {
            // Starts as an empty set rather than null until rows are loaded.
            this.EQPTRAN_STATUS = new HashSet<EQPTRAN_STATUS>();
        }
    
        public int STATUSID { get; set; }
        public string DESCRIPTION { get; set; }
        public int ORDERBY { get; set; }
        public string ACTIVE { get; set; }
        public Nullable<int> QUEUEID { get; set; }
        public string PROCESSID { get; set; }
    
        public virtual ICollection<EQPTRAN_STATUS> EQPTRAN_STATUS { get; set; }
        public virtual QUEUE QUEUE { get; set; }
    }
}
