/*
 * A row pairing a trigger, by schema and name, with an object given by schema, name and type, plus
 * a PARM_SIGNATURE byte array.
 */
namespace EvviLin.Models
{
    public partial class SYSTRIGDEP
    {
        public string TRIGGER_SCHEMA { get; set; }
        public string TRIGGER_NAME { get; set; }
        public string OBJECT_SCHEMA { get; set; }
        public string OBJECT_NAME { get; set; }
        public string OBJECT_TYPE { get; set; }
        public byte[] PARM_SIGNATURE { get; set; }
        public string SYSTEM_TRIGGER_SCHEMA { get; set; }
        public string SYSTEM_OBJECT_SCHEMA { get; set; }
        public string SYSTEM_OBJECT_NAME { get; set; }
    }
}
