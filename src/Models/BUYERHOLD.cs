namespace EvviLin.Models
{
    /// <summary>
    /// Buyer hold view row: one held unit of a sale with the bid number and name of its buyer.
    /// </summary>
    public class BUYERHOLD
    {
        public int EQUIPMENTID { get; set; }
        public decimal TRSAL_ { get; set; }
        public decimal BID_NUMBER { get; set; }
        public string BUYER_NAME { get; set; }
        public string TYPE { get; set; }
        public decimal LOT_NUMBER { get; set; }
    }
}
