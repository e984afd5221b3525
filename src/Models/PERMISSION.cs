/*
 * Permission entity whose constructor starts PERMISSION_ROLE as an empty HashSet, so links can be
 * added without a null check.
 */
using System.Collections.Generic;

namespace EvviLin.Models
{
    public partial class PERMISSION
    {
        public PERMISSION()
        {
            PERMISSION_ROLE = new HashSet<PERMISSION_ROLE>();
        }

        public int PERMISSIONID { get; set; }
        public string DESCRIPTION { get; set; }

        public virtual ICollection<PERMISSION_ROLE> PERMISSION_ROLE { get; set; }
    }
}
