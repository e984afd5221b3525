namespace EvviLin.Models
{
    /// <summary>
    /// Arrival view row: one unit of a sale with its VIN, lot and consignor.
    /// </summary>
    public class ARRIVAL
    {
        public int EQUIPMENTID { get; set; }
        public decimal TRSAL_ { get; set; }
        public string TRSTAT { get; set; }
        public string TYPE { get; set; }
        public decimal LOT_NUMBER { get; set; }
        public string VIN { get; set; }
        public string UNIT_NUMBER { get; set; }
        public string CONSIGNOR_NAME { get; set; }
        public string CONSIGNOR_CONTACT { get; set; }
        public int ORDERBY { get; set; }
    }
}
