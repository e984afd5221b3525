/*
 * A row describing one index: its name, owner and schema, the table it covers, its uniqueness and
 * column count, its text and definer, and any search condition.
 */
namespace EvviLin.Models
{
    public partial class SYSINDEX
    {
        public string INDEX_NAME { get; set; }
        public string INDEX_OWNER { get; set; }
        public string TABLE_NAME { get; set; }
        public string TABLE_OWNER { get; set; }
        public string TABLE_SCHEMA { get; set; }
        /// <summary>
        /// IS_UNIQUE and the other flags are strings, not bools. COLUMN_COUNT is an int that reads
        /// 0 if it is never set.
        /// </summary>
        public string IS_UNIQUE { get; set; }
        public int COLUMN_COUNT { get; set; }
        public string INDEX_SCHEMA { get; set; }
        public string SYSTEM_INDEX_NAME { get; set; }
        public string SYSTEM_INDEX_SCHEMA { get; set; }
        public string SYSTEM_TABLE_NAME { get; set; }
        public string SYSTEM_TABLE_SCHEMA { get; set; }
        public string LONG_COMMENT { get; set; }
        public short IASP_NUMBER { get; set; }
        public string INDEX_TEXT { get; set; }
        public string IS_SPANNING_INDEX { get; set; }
        public string INDEX_DEFINER { get; set; }
        public string ROUNDING_MODE { get; set; }
        public string INDEX_HAS_SEARCH_CONDITION { get; set; }
        public string SEARCH_CONDITION_HAS_UDF { get; set; }
        public string SEARCH_CONDITION { get; set; }
    }
}
