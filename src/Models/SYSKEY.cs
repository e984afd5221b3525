/*
 * A row for one column of an index key. It holds the index name and schema, the column name, its
 * positions and ordering, and the key expression text.
 */
namespace EvviLin.Models
{
    using System;
    
    public partial class SYSKEY
    {
        public string INDEX_NAME { get; set; }
        public string INDEX_OWNER { get; set; }
        public string COLUMN_NAME { get; set; }
        /// <summary>
        /// COLUMN_POSITION is nullable but ORDINAL_POSITION is not, so only ORDINAL_POSITION always
        /// holds a value.
        /// </summary>
        public Nullable<int> COLUMN_POSITION { get; set; }
        public int ORDINAL_POSITION { get; set; }
        public string ORDERING { get; set; }
        public string INDEX_SCHEMA { get; set; }
        public string SYSTEM_COLUMN_NAME { get; set; }
        public string SYSTEM_INDEX_NAME { get; set; }
        public string SYSTEM_INDEX_SCHEMA { get; set; }
        public string COLUMN_IS_EXPRESSION { get; set; }
        public string EXPRESSION_HAS_UDF { get; set; }
        public string KEY_EXPRESSION { get; set; }
    }
}
