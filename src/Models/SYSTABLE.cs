/*
 * A row describing one table or file, with no logic. It holds names, owner and type, column count
 * and row length, text, the base table columns, and the refresh, maintenance and isolation
 * settings.
 */
namespace EvviLin.Models
{
    using System;
    
    public partial class SYSTABLE
    {
        public string TABLE_NAME { get; set; }
        public string TABLE_OWNER { get; set; }
        public string TABLE_TYPE { get; set; }
        /// <summary>
        /// COLUMN_COUNT and ROW_LENGTH are ints and read 0 if they are never set.
        /// </summary>
        public int COLUMN_COUNT { get; set; }
        public int ROW_LENGTH { get; set; }
        public string TABLE_TEXT { get; set; }
        public string LONG_COMMENT { get; set; }
        public string TABLE_SCHEMA { get; set; }
        /// <summary>
        /// LAST_ALTERED_TIMESTAMP is a non-nullable DateTime, so an unset value reads as
        /// DateTime.MinValue. REFRESH_TIME, by contrast, can be null.
        /// </summary>
        public System.DateTime LAST_ALTERED_TIMESTAMP { get; set; }
        public string SYSTEM_TABLE_NAME { get; set; }
        public string SYSTEM_TABLE_SCHEMA { get; set; }
        public string FILE_TYPE { get; set; }
        public string BASE_TABLE_SCHEMA { get; set; }
        public string BASE_TABLE_NAME { get; set; }
        public string BASE_TABLE_MEMBER { get; set; }
        public string SYSTEM_TABLE { get; set; }
        public string SELECT_OMIT { get; set; }
        public string IS_INSERTABLE_INTO { get; set; }
        public short IASP_NUMBER { get; set; }
        public string ENABLED { get; set; }
        public string MAINTENANCE { get; set; }
        public string REFRESH { get; set; }
        public Nullable<System.DateTime> REFRESH_TIME { get; set; }
        public string MQT_DEFINITION { get; set; }
        public string ISOLATION { get; set; }
        public string PARTITION_TABLE { get; set; }
        public string TABLE_DEFINER { get; set; }
        public string MQT_RESTORE_DEFERRED { get; set; }
        public string ROUNDING_MODE { get; set; }
    }
}
