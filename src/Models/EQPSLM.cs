using System;

namespace EvviLin.Models
{
    /// <summary>
    /// Sales person: initials as used in TRSLSM, name, flags and the user it signs in as.
    /// </summary>
    public class EQPSLM
    {
        public string SLINIT { get; set; }
        public string SLNAME { get; set; }
        public string SLSTFG { get; set; }
        public string SLACTIVE { get; set; }
        public Nullable<int> USERID { get; set; }
    }
}
