/*
 * Row class for EvreVia's EQP0440 set, linking a sale number, a consignor and a user string with a
 * creation timestamp.
 */
namespace EvviLin.Models
{
    using System;
    
    public class EQP0440
    {
        public int SCHEDAID { get; set; }
        public int SALENBR { get; set; }
        public int CONSIGNOR { get; set; }
        public string USER { get; set; }
        public System.DateTime CREATEDATE { get; set; }
    }
}
