/*
 * A row pairing a view, given by name, owner and schema, with an object given by name, schema and
 * type. It also holds table columns and a PARM_SIGNATURE byte array.
 */
namespace EvviLin.Models
{
    public partial class SYSVIEWDEP
    {
        public string VIEW_NAME { get; set; }
        public string VIEW_OWNER { get; set; }
        public string OBJECT_NAME { get; set; }
        public string OBJECT_SCHEMA { get; set; }
        public string OBJECT_TYPE { get; set; }
        public string VIEW_SCHEMA { get; set; }
        public string SYSTEM_VIEW_NAME { get; set; }
        public string SYSTEM_VIEW_SCHEMA { get; set; }
        public string SYSTEM_TABLE_NAME { get; set; }
        public string SYSTEM_TABLE_SCHEMA { get; set; }
        public string TABLE_NAME { get; set; }
        public string TABLE_OWNER { get; set; }
        public string TABLE_SCHEMA { get; set; }
        public string TABLE_TYPE { get; set; }
        public short IASP_NUMBER { get; set; }
        /// <summary>
        /// Raw bytes. Compare the contents, because == on C# arrays compares references.
        /// </summary>
        public byte[] PARM_SIGNATURE { get; set; }
    }
}
