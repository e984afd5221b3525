/*
 * Carries one company id and one equipment id together with SendTo, Subject, Body and ShareJson
 * strings.
 */
using System.Web;

namespace EvviLin.Models
{
    public class ShareEquipment
    {
        public int CompanyId { get; set; }
        public int EquipmentId { get; set; }
        public string SendTo { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string ShareJson { get; set; }
    }
}
