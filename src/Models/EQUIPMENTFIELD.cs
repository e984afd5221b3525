/*
 * Defines one specification field for an equipment class. It holds the field's name, type, length
 * and precision, flag values kept as strings, list and print ordering, and print prefix and
 * suffix. It also links to its class, field group and field type, and to the spec values and spec
 * types attached to it.
 */
using System;
using System.Collections.Generic;

namespace EvviLin.Models
{
    public class EQUIPMENTFIELD
    {
        public EQUIPMENTFIELD()
        {
            // Both collections start empty, so spec values and spec types can be added to a new
            // field without a null check.
            this.EQUIPMENT_SPEC = new HashSet<EQUIPMENT_SPEC>();
            this.SPECTYPEs = new HashSet<SPECTYPE>();
        }
    
        public int EQUIPMENTFIELDID { get; set; }
        public int CLASSID { get; set; }
        public string FIELDNAME { get; set; }
        public string PRINTSUFFIX { get; set; }
        public int FIELDTYPEID { get; set; }
        /// <summary>
        /// Length and precision are nullable, so a field can have neither of them.
        /// </summary>
        public Nullable<int> FIELDLENGTH { get; set; }
        public Nullable<int> FIELDPRECISION { get; set; }
        /// <summary>
        /// These flag-like columns are strings, not bools, and this class places no limit on the
        /// values they hold.
        /// </summary>
        public string ALLOWNULLS { get; set; }
        public string OPTIONS { get; set; }
        public string SHOWONLIST { get; set; }
        public int ORDERBY { get; set; }
        public int FIELDGROUPID { get; set; }
        public Nullable<int> PRINTORDERBY { get; set; }
        public string ACTIVE { get; set; }
        public string PRINTPREFIX { get; set; }
        public string PRINTWHENEMPTY { get; set; }
        public string MAJORSPEC { get; set; }
        public string CHANGECARD { get; set; }
        public string CHANGELABEL { get; set; }
        public int CHILDFIELDID { get; set; }
    
        public virtual EQPCLA EQPCLA { get; set; }
        public virtual ICollection<EQUIPMENT_SPEC> EQUIPMENT_SPEC { get; set; }
        public virtual FIELDGROUP FIELDGROUP { get; set; }
        public virtual FIELDTYPE FIELDTYPE { get; set; }
        public virtual ICollection<SPECTYPE> SPECTYPEs { get; set; }
    }
}
