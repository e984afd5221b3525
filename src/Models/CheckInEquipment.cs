/*
 * Holds one equipment item's check-in data: two VINs, a mileage reading and an engine-fault flag.
 */
namespace EvviLin.Models
{
    public class CheckInEquipment
    {
        public int EquipmentId { get; set; }
        public string FrameVIN { get; set; }
        public string CabVIN { get; set; }
        public int Mileage { get; set; }
        public bool EngineFault { get; set; }
    }
}
