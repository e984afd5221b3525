/*
 * Describes an equipment type with a numeric TYPE, a code, a description and audit values, plus
 * the EQPCLA rows linked to it.
 */
using System.Collections.Generic;

namespace EvviLin.Models
{
    public class EQPTYPE
    {
        public EQPTYPE()
        {
            // The collection starts as an empty HashSet, so it is never null after construction
            // unless it is reassigned.
            this.EQPCLAS = new HashSet<EQPCLA>();
        }
    
        public string TYSTFG { get; set; }
        public decimal TYPE { get; set; }
        public string TYCODE { get; set; }
        public string TYDESC { get; set; }
        public string TYUSER { get; set; }
        public decimal TYDSTP { get; set; }
        public decimal TYTSTP { get; set; }
        public decimal TYCRTD { get; set; }
        public decimal TYCRTT { get; set; }
        public int TYPEID { get; set; }
    
        public virtual ICollection<EQPCLA> EQPCLAS { get; set; }
    }
}
