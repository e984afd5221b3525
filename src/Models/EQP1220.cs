/*
 * Row class for EvreVia's EQP1220 set, describing one sale by number, city and date together with
 * its consignor, proceeds, commission, premium, sales rep and division.
 */
namespace EvviLin.Models
{
    using System;
    
    public class EQP1220
    {
        public decimal SALENBR { get; set; }
        public string SALECITY { get; set; }
        public System.DateTime SALEDATE { get; set; }
        public string CONSIGNOR { get; set; }
        public decimal PROCEEDS { get; set; }
        public decimal COMMISSION { get; set; }
        public decimal PREMIUM { get; set; }
        public string SALESREP { get; set; }
        public string DIVISION { get; set; }
    }
}
