/*
 * A row describing one view: its name, owner, schema and definer, its definition text, and its
 * check option.
 */
namespace EvviLin.Models
{
    public partial class SYSVIEW
    {
        public string TABLE_NAME { get; set; }
        public string VIEW_OWNER { get; set; }
        public int SEQNO { get; set; }
        public string CHECK_OPTION { get; set; }
        /// <summary>
        /// The definition is one string. IS_UPDATABLE, IS_INSERTABLE_INTO and IS_DELETABLE are
        /// strings, not bools.
        /// </summary>
        public string VIEW_DEFINITION { get; set; }
        public string IS_UPDATABLE { get; set; }
        public string TABLE_SCHEMA { get; set; }
        public string SYSTEM_VIEW_NAME { get; set; }
        public string SYSTEM_VIEW_SCHEMA { get; set; }
        public string IS_INSERTABLE_INTO { get; set; }
        public short IASP_NUMBER { get; set; }
        public string IS_DELETABLE { get; set; }
        public string VIEW_DEFINER { get; set; }
        public string ROUNDING_MODE { get; set; }
    }
}
