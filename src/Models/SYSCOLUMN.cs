/*
 * A row describing one table column, with no logic or navigation. It holds the column name, its
 * owning table and schema, its position, data type and size, its nullability and default, its
 * identity settings, and its text.
 */
namespace EvviLin.Models
{
    using System;
    
    public partial class SYSCOLUMN
    {
        public string COLUMN_NAME { get; set; }
        public string TABLE_NAME { get; set; }
        public string TABLE_OWNER { get; set; }
        /// <summary>
        /// ORDINAL_POSITION, LENGTH and STORAGE are non-nullable ints, so they read 0 when never
        /// set. The precision and character length columns are nullable.
        /// </summary>
        public int ORDINAL_POSITION { get; set; }
        public string DATA_TYPE { get; set; }
        public int LENGTH { get; set; }
        public Nullable<int> NUMERIC_SCALE { get; set; }
        /// <summary>
        /// IS_NULLABLE, IS_UPDATABLE, HAS_DEFAULT and IS_IDENTITY are held as strings, not bools,
        /// so callers must compare text.
        /// </summary>
        public string IS_NULLABLE { get; set; }
        public string IS_UPDATABLE { get; set; }
        public string LONG_COMMENT { get; set; }
        public string HAS_DEFAULT { get; set; }
        public string COLUMN_HEADING { get; set; }
        public int STORAGE { get; set; }
        public Nullable<int> NUMERIC_PRECISION { get; set; }
        public Nullable<int> CCSID { get; set; }
        public string TABLE_SCHEMA { get; set; }
        public string COLUMN_DEFAULT { get; set; }
        public Nullable<int> CHARACTER_MAXIMUM_LENGTH { get; set; }
        public Nullable<int> CHARACTER_OCTET_LENGTH { get; set; }
        public Nullable<int> NUMERIC_PRECISION_RADIX { get; set; }
        public Nullable<int> DATETIME_PRECISION { get; set; }
        public string COLUMN_TEXT { get; set; }
        public string SYSTEM_COLUMN_NAME { get; set; }
        public string SYSTEM_TABLE_NAME { get; set; }
        public string SYSTEM_TABLE_SCHEMA { get; set; }
        public string USER_DEFINED_TYPE_SCHEMA { get; set; }
        public string USER_DEFINED_TYPE_NAME { get; set; }
        public string IS_IDENTITY { get; set; }
        public string IDENTITY_GENERATION { get; set; }
        /// <summary>
        /// The identity start, increment and bounds are nullable decimals, so a row can have none
        /// of them.
        /// </summary>
        public Nullable<decimal> IDENTITY_START { get; set; }
        public Nullable<decimal> IDENTITY_INCREMENT { get; set; }
        public Nullable<decimal> IDENTITY_MINIMUM { get; set; }
        public Nullable<decimal> IDENTITY_MAXIMUM { get; set; }
        public string IDENTITY_CYCLE { get; set; }
        public Nullable<int> IDENTITY_CACHE { get; set; }
        public string IDENTITY_ORDER { get; set; }
        public string COLUMN_EXPRESSION { get; set; }
        public string HIDDEN { get; set; }
    }
}
