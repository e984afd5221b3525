/*
 * A flat row keyed by EQUIPID. It holds string codes, decimal TR columns, a hold flag, name and
 * company strings, and a sale date and location; it has no logic.
 */
namespace EvviLin.Models
{
    using System;
    
    public partial class VBYREQUIP
    {
        public int EQUIPID { get; set; }
        public string TRSTAT { get; set; }
        public decimal TRSAL_ { get; set; }
        public decimal TRBID_ { get; set; }
        public decimal TRINV_ { get; set; }
        public decimal TRTYPE { get; set; }
        public decimal TRLOT_ { get; set; }
        public string HOLD_FLAG { get; set; }
        public string RGCMPY { get; set; }
        public string RGFNAME { get; set; }
        public string RGLNAME { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public System.DateTime SALEDATE { get; set; }
        public string SALE_LOCATION { get; set; }
    }
}
