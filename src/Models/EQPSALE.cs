using System;

namespace EvviLin.Models
{
    /// <summary>
    /// Sale header: number, date, place and status flag; SADATE is the date as a number.
    /// </summary>
    public class EQPSALE
    {
        public decimal SASAL_ { get; set; }
        public string SASTFG { get; set; }
        public decimal SADATE { get; set; }
        public DateTime SASLDT { get; set; }
        public Nullable<DateTime> SACUTOFF { get; set; }
        public string SACITY { get; set; }
        public string SAST { get; set; }
    }
}
