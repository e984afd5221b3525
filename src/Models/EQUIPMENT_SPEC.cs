/*
 * Stores one specification value for an item, with optional links to a SPEC row, an equipment
 * field and a misc ID. It also holds free-text OTHER and SPECVALUE, an optional order, and create
 * and update dates.
 */
using System;

namespace EvviLin.Models
{
    public class EQUIPMENT_SPEC
    {
        public int EQUIPMENT_SPECID { get; set; }
        public int EQUIPMENTID { get; set; }
        /// <summary>
        /// All three links are nullable, so a row may point at a SPEC, an EQUIPMENTFIELD, both or
        /// neither.
        /// </summary>
        public Nullable<int> SPECID { get; set; }
        public string OTHER { get; set; }
        public Nullable<int> ORDERBY { get; set; }
        public Nullable<int> EQUIPMENTFIELDID { get; set; }
        public string SPECVALUE { get; set; }
        public Nullable<int> MISCID { get; set; }
        public System.DateTime CREATEDATE { get; set; }
        public System.DateTime UPDATEDATE { get; set; }
    
        public virtual EQPTRAN EQPTRAN { get; set; }
        public virtual SPEC SPEC { get; set; }
        public virtual EQUIPMENTFIELD EQUIPMENTFIELD { get; set; }
    }
}
