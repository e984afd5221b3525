namespace EvviLin.Models
{
    /// <summary>
    /// Arrival details sent by a client for one piece of equipment; it is not mapped to a table.
    /// </summary>
    public class ArrivalEquipment
    {
        public int EquipmentId { get; set; }
        public string VIN { get; set; }
        public int Year { get; set; }
        public string Make { get; set; }
        public string AdditionalInformation { get; set; }
        public decimal SaleNumber { get; set; }
    }

    /// <summary>
    /// A new unit marked arrived; it carries the same details.
    /// </summary>
    public class ArrivalNewEquipment : ArrivalEquipment
    {
    }
}
