/*
 * Carries one record of IV-prefixed columns as settable properties with no behavior. Numeric
 * values are decimal and codes and flags are strings, and each stamp is split into a DateTime date
 * part and a separate TimeSpan time part.
 */
using System;

namespace EvviLin.Models
{
    public class EQPAINV
    {
        public string IVSTAT { get; set; }
        public decimal IVSAL_ { get; set; }
        public decimal IVINV_ { get; set; }
        public decimal IVBUYR { get; set; }
        public decimal IVBID_ { get; set; }
        public decimal IVTYPC { get; set; }
        public decimal IVLOT_ { get; set; }
        public string IVLOTA { get; set; }
        public decimal IVSEQ_ { get; set; }
        public string IVLTYP { get; set; }
        public decimal IVLAMT { get; set; }
        public string IVTAXF { get; set; }
        public string IVTAXC { get; set; }
        public decimal IVTAXP { get; set; }
        public string IVTAXT { get; set; }
        public decimal IVTAXE { get; set; }
        public string IVUSER { get; set; }
        /// <summary>
        /// A date member and its time member are independent values, so one point in time is their
        /// sum, as in IVCRTD.Date + IVCRTT, and IVCHGD with IVCHGT likewise.
        /// </summary>
        public TimeSpan IVCRTT { get; set; }
        public DateTime IVCRTD { get; set; }
        public TimeSpan IVCHGT { get; set; }
        public DateTime IVCHGD { get; set; }
    }
}
