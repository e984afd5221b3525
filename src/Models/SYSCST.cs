/*
 * A row describing one constraint: its name and type, the table it sits on, its state and enabled
 * flags, and its definition text.
 */
namespace EvviLin.Models
{
    using System;
    
    public partial class SYSCST
    {
        public string CONSTRAINT_SCHEMA { get; set; }
        public string CONSTRAINT_NAME { get; set; }
        public string CONSTRAINT_TYPE { get; set; }
        public string TABLE_SCHEMA { get; set; }
        public string TABLE_NAME { get; set; }
        public string IS_DEFERRABLE { get; set; }
        public string INITIALLY_DEFERRED { get; set; }
        public string SYSTEM_TABLE_NAME { get; set; }
        public string SYSTEM_TABLE_SCHEMA { get; set; }
        /// <summary>
        /// CONSTRAINT_KEYS is a nullable short while IASP_NUMBER is a plain short, so only
        /// CONSTRAINT_KEYS can be absent.
        /// </summary>
        public Nullable<short> CONSTRAINT_KEYS { get; set; }
        public short IASP_NUMBER { get; set; }
        public string CONSTRAINT_STATE { get; set; }
        public string ENABLED { get; set; }
        public string CHECK_PENDING { get; set; }
        public string CONSTRAINT_TEXT { get; set; }
        public string LONG_COMMENT { get; set; }
        public string SYSTEM_CONSTRAINT_SCHEMA { get; set; }
    }
}
