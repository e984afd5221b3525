/*
 * A row pairing a table with an object given by schema, name and type, plus a PARM_SIGNATURE byte
 * array. It has no logic.
 */
namespace EvviLin.Models
{
    public partial class SYSTABLEDEP
    {
        public string TABLE_SCHEMA { get; set; }
        public string TABLE_NAME { get; set; }
        public string OBJECT_SCHEMA { get; set; }
        public string OBJECT_NAME { get; set; }
        public string OBJECT_TYPE { get; set; }
        public short IASP_NUMBER { get; set; }
        public string SYSTEM_TABLE_SCHEMA { get; set; }
        public string SYSTEM_TABLE_NAME { get; set; }
        public byte[] PARM_SIGNATURE { get; set; }
    }
}
