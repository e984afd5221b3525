/*
 * Row class for the EvreVia context's EQP0327 set, holding a name and a two-line postal address,
 * with a label date and a decimal bid number.
 */
namespace EvviLin.Models
{
    using System;
    
    public class EQP0327
    {
        public System.DateTime LABELDATE { get; set; }
        public decimal BIDNBR { get; set; }
        public string NAME { get; set; }
        public string ADDRESS1 { get; set; }
        public string ADDRESS2 { get; set; }
        public string CITY { get; set; }
        public string STATE { get; set; }
        public string POSTALCODE { get; set; }
    }
}
