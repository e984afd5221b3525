/*
 * Links one PERMISSION to one ROLE by their ids, with a navigation property to each side.
 */
namespace EvviLin.Models
{
    public partial class PERMISSION_ROLE
    {
        public int PERMISSIONROLEID { get; set; }
        public int PERMISSIONID { get; set; }
        public int ROLEID { get; set; }

        public virtual PERMISSION PERMISSION { get; set; }
        public virtual ROLE ROLE { get; set; }
    }
}
