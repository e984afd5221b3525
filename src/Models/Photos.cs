/*
 * Carries one equipment id together with its upload ids, held as a single string.
 */
using System.Web;

namespace EvviLin.Models
{
    public class Photos
    {

        public int EquipmentId { get; set; }
        public string UploadIds { get; set; }
    }
}
