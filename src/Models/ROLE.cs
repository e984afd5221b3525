/*
 * Role entity with an ACTIVE text flag. Its constructor gives its permission links, queue links
 * and users empty HashSets, so each can be added to at once.
 */
using System.Collections.Generic;

namespace EvviLin.Models
{
    public partial class ROLE
    {
        public ROLE()
        {
            PERMISSION_ROLE = new HashSet<PERMISSION_ROLE>();
            ROLE_QUEUE = new HashSet<ROLE_QUEUE>();
            USERs = new HashSet<USER>();
        }

        public int ROLEID { get; set; }
        public string DESCRIPTION { get; set; }
        public string ACTIVE { get; set; }
        /// <summary>
        /// Nullable, so a role can exist with no DEFAULTQUEUEID value.
        /// </summary>
        public int? DEFAULTQUEUEID { get; set; }

        public virtual ICollection<PERMISSION_ROLE> PERMISSION_ROLE { get; set; }
        public virtual ICollection<ROLE_QUEUE> ROLE_QUEUE { get; set; }
        public virtual ICollection<USER> USERs { get; set; }
    }
}
