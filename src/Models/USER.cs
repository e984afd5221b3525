/*
 * An entity for one user. It holds names and email, an optional role and default sale, and the
 * COPICKUPLG and EQPTRAN_STATUS rows linked to the user.
 */
namespace EvviLin.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class USER
    {
        public USER()
        {
            // Both collections start as empty sets, so they are never null on a newly built user.
            this.COPICKUPLGs = new HashSet<COPICKUPLG>();
            this.EQPTRAN_STATUS = new HashSet<EQPTRAN_STATUS>();
        }
    
        public int USERID { get; set; }
        public string USERNAME { get; set; }
        public string FIRSTNAME { get; set; }
        public string LASTNAME { get; set; }
        public string EMAIL { get; set; }
        public Nullable<int> ROLEID { get; set; }
        public Nullable<decimal> DEFAULTSALE { get; set; }
    
        public virtual ICollection<COPICKUPLG> COPICKUPLGs { get; set; }
        public virtual ICollection<EQPTRAN_STATUS> EQPTRAN_STATUS { get; set; }
        public virtual ROLE ROLE { get; set; }
    }
}
