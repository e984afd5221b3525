/*
 * Links one ROLE to one QUEUE by id and carries a READONLY value stored as text.
 */
namespace EvviLin.Models
{
    public partial class ROLE_QUEUE
    {
        public int ROLEQUEUEID { get; set; }
        public int ROLEID { get; set; }
        public int QUEUEID { get; set; }
        public string READONLY { get; set; }

        public virtual QUEUE QUEUE { get; set; }
        public virtual ROLE ROLE { get; set; }
    }
}
