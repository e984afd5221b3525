/*
 * Holds one CL-prefixed record and links it to other model types: two collections, of EQPTRAN and
 * EQUIPMENTFIELD, and a single EQPTYPE reference. The constructor creates both collections empty,
 * so a new instance can be added to without a null check. Unlike several sibling models, its
 * CLCRTD and CLCRTT stamps are decimal rather than DateTime and TimeSpan.
 */
using System.Collections.Generic;

namespace EvviLin.Models
{
    public class EQPCLA
    {
        public EQPCLA()
        {
            // Each HashSet uses the default equality comparer of its element type, so an item
            // found equal to one already present is not added a second time.
            EQPTRANs = new HashSet<EQPTRAN>();
            EQUIPMENTFIELDs = new HashSet<EQUIPMENTFIELD>();
        }

        public string CLSTFG { get; set; }
        public decimal CLTYPE { get; set; }
        public string CLTYCD { get; set; }
        public string CLASS { get; set; }
        public string CLDESC { get; set; }
        public string CLDES2 { get; set; }
        public string CLDSPL { get; set; }
        public string CLUSER { get; set; }
        public decimal CLDSTP { get; set; }
        public decimal CLTSTP { get; set; }
        public decimal CLCRTD { get; set; }
        public decimal CLCRTT { get; set; }
        public int CLASSID { get; set; }
        /// <summary>
        /// TYPEID and the EQPTYPE reference are set independently; nothing here keeps them in step,
        /// so changing one leaves the other as it was.
        /// </summary>
        public int? TYPEID { get; set; }

        /// <summary>
        /// These members are virtual, so a derived type may override them; the setters also let a
        /// caller replace the sets created in the constructor, including with null.
        /// </summary>
        public virtual ICollection<EQPTRAN> EQPTRANs { get; set; }
        public virtual ICollection<EQUIPMENTFIELD> EQUIPMENTFIELDs { get; set; }
        public virtual EQPTYPE EQPTYPE { get; set; }
    }
}
