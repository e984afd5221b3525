/*
 * A row pairing a constraint with a table, each given by schema and name, plus a short
 * IASP_NUMBER. It has no logic.
 */
namespace EvviLin.Models
{
    public partial class SYSCSTDEP
    {
        public string TABLE_SCHEMA { get; set; }
        public string TABLE_NAME { get; set; }
        public string CONSTRAINT_SCHEMA { get; set; }
        public string CONSTRAINT_NAME { get; set; }
        public string SYSTEM_TABLE_NAME { get; set; }
        public string SYSTEM_TABLE_SCHEMA { get; set; }
        public short IASP_NUMBER { get; set; }
        public string SYSTEM_CONSTRAINT_SCHEMA { get; set; }
    }
}
