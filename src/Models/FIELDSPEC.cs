/*
 * Combines an equipment field's name, major-spec flag and print settings with one spec value row
 * for an item, as a flat row with no navigation properties.
 */
using System;

namespace EvviLin.Models
{
    public class FIELDSPEC
    {
        /// <summary>
        /// EQUIPMENTFIELDID is nullable, as on EQUIPMENT_SPEC, so a value can appear without a
        /// field definition.
        /// </summary>
        public Nullable<int> EQUIPMENTFIELDID { get; set; }
        public string FIELDNAME { get; set; }
        public string MAJORSPEC { get; set; }
        public int EQUIPMENT_SPECID { get; set; }
        public int EQUIPMENTID { get; set; }
        public Nullable<int> SPECID { get; set; }
        public string OTHER { get; set; }
        public Nullable<int> MISCID { get; set; }
        public string SPECVALUE { get; set; }
        public Nullable<int> ORDERBY { get; set; }
        public string DESCRIPTION { get; set; }
        public Nullable<int> PRINTORDERBY { get; set; }
        public string ACTIVE { get; set; }
        public string PRINTDESC { get; set; }
    }
}
