/*
 * Plain record of APRS-prefixed members: four strings, an int APRSORT, and create and change
 * stamps each split into a DateTime and a TimeSpan.
 */
using System;

namespace EvviLin.Models
{
    public class EQPAPRSN
    {
        public string APRSSTFG { get; set; }
        public string APRSRRSN { get; set; }
        public string APRAUTOAP { get; set; }
        public string APRSUSER { get; set; }
        public DateTime APRSCRTD { get; set; }
        public TimeSpan APRSCRTT { get; set; }
        public DateTime APRSCHGD { get; set; }
        public TimeSpan APRSCHGT { get; set; }
        public int APRSORT { get; set; }
    }
}
