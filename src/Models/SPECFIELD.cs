/*
 * A flat row with no navigation properties and no logic. It puts field columns next to spec-type
 * columns, such as SPECTYPEID, STACTIVE and PARENTSPECTYPEID, and spec columns, such as SPECID,
 * SPDESCRIPTION, SPACTIVE and SPORDERBY.
 */
namespace EvviLin.Models
{
    using System;
    
    public partial class SPECFIELD
    {
        public int EQUIPMENTFIELDID { get; set; }
        public int CLASSID { get; set; }
        public string FIELDNAME { get; set; }
        public string PRINTSUFFIX { get; set; }
        public int FIELDTYPEID { get; set; }
        public Nullable<int> FIELDLENGTH { get; set; }
        public Nullable<int> FIELDPRECISION { get; set; }
        public int ORDERBY { get; set; }
        public int FIELDGROUPID { get; set; }
        public Nullable<int> PRINTORDERBY { get; set; }
        public string ACTIVE { get; set; }
        public string PRINTPREFIX { get; set; }
        public string PRINTWHENEMPTY { get; set; }
        /// <summary>
        /// Every int column from here down is nullable, so a row can carry field data with none of
        /// these set. The int columns above can never be null and read 0 when unset.
        /// </summary>
        public Nullable<int> SPECTYPEID { get; set; }
        public string DESCRIPTION { get; set; }
        public string STACTIVE { get; set; }
        public Nullable<int> PARENTSPECTYPEID { get; set; }
        public Nullable<int> DEFAULTSPECID { get; set; }
        public Nullable<int> SPECID { get; set; }
        public string SPDESCRIPTION { get; set; }
        public Nullable<int> CATEGORY { get; set; }
        public Nullable<int> PARENTSPECID { get; set; }
        public string SPACTIVE { get; set; }
        public Nullable<int> SPORDERBY { get; set; }
        public string MAJORSPEC { get; set; }
    }
}
