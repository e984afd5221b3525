/*
 * Holds one title log row keyed by TTLLOGID and tied to an item through EQUIPMENTID. The row
 * carries serial, year, make, model, description and status strings, and three timestamps, each
 * kept as a separate date and time-of-day pair.
 */
using System;

namespace EvviLin.Models
{
    public class EQPTTLG
    {
        public int TTLLOGID { get; set; }
        public string TLSTFG { get; set; }
        public string TLSAL_ { get; set; }
        public decimal TLCSGN { get; set; }
        public decimal TLSCSN { get; set; }
        public string TLSERL { get; set; }
        public decimal TLYEAR { get; set; }
        public string TLMAKE { get; set; }
        public string TLMODL { get; set; }
        public string TLDESC { get; set; }
        public string TLNEED { get; set; }
        public string TLRCVD { get; set; }
        public string TLTLLOC { get; set; }
        public string TLNAME { get; set; }
        public string TLUSER { get; set; }
        public string TLUPGM { get; set; }
        /// <summary>
        /// Each TimeSpan here pairs with the DateTime that follows it. This class does not combine
        /// the two into one moment.
        /// </summary>
        public System.TimeSpan TLCRTT { get; set; }
        public System.DateTime TLCRTD { get; set; }
        public System.TimeSpan TLCHGT { get; set; }
        public System.DateTime TLCHGD { get; set; }
        public System.TimeSpan TLRTNT { get; set; }
        public System.DateTime TLRTND { get; set; }
        public int EQUIPMENTID { get; set; }
        public string TLTTLS { get; set; }
        public string TLUNIT { get; set; }
    }
}
