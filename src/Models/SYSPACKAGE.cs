/*
 * A row describing one package: its catalog, schema, name, owner and creator, the program it is
 * tied to, its isolation and punctuation settings, its text and its consistency token.
 */
namespace EvviLin.Models
{
    public partial class SYSPACKAGE
    {
        public string PACKAGE_CATALOG { get; set; }
        public string PACKAGE_SCHEMA { get; set; }
        public string PACKAGE_NAME { get; set; }
        public string PACKAGE_OWNER { get; set; }
        public string PACKAGE_CREATOR { get; set; }
        /// <summary>
        /// CREATION_TIMESTAMP is a string, not a DateTime, so any date handling has to parse it
        /// first.
        /// </summary>
        public string CREATION_TIMESTAMP { get; set; }
        public string DEFAULT_SCHEMA { get; set; }
        public string PROGRAM_NAME { get; set; }
        public string PROGRAM_SCHEMA { get; set; }
        public string PROGRAM_CATALOG { get; set; }
        public string ISOLATION { get; set; }
        public string QUOTE { get; set; }
        public string COMMA { get; set; }
        public string PACKAGE_TEXT { get; set; }
        public string LONG_COMMENT { get; set; }
        /// <summary>
        /// CONSISTENCY_TOKEN is raw bytes. Compare it byte by byte, because == on C# arrays
        /// compares references.
        /// </summary>
        public byte[] CONSISTENCY_TOKEN { get; set; }
        public string SYSTEM_PACKAGE_NAME { get; set; }
        public string SYSTEM_PACKAGE_SCHEMA { get; set; }
        public string SYSTEM_DEFAULT_SCHEMA { get; set; }
        public string SYSTEM_PROGRAM_NAME { get; set; }
        public string SYSTEM_PROGRAM_SCHEMA { get; set; }
        public short IASP_NUMBER { get; set; }
        public string ROUNDING_MODE { get; set; }
    }
}
