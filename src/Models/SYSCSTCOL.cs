/*
 * A row pairing a constraint's schema and name with a table's schema, name and column name, with
 * no logic.
 */
namespace EvviLin.Models
{
    public partial class SYSCSTCOL
    {
        public string TABLE_SCHEMA { get; set; }
        public string TABLE_NAME { get; set; }
        public string COLUMN_NAME { get; set; }
        public string CONSTRAINT_SCHEMA { get; set; }
        public string CONSTRAINT_NAME { get; set; }
        public string SYSTEM_COLUMN_NAME { get; set; }
        public string SYSTEM_TABLE_NAME { get; set; }
        public string SYSTEM_TABLE_SCHEMA { get; set; }
        public string SYSTEM_CONSTRAINT_SCHEMA { get; set; }
    }
}
