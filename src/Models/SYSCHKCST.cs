/*
 * A row holding a check constraint's schema, its name and its check clause text, with no logic.
 */
namespace EvviLin.Models
{
    public partial class SYSCHKCST
    {
        public string CONSTRAINT_SCHEMA { get; set; }
        public string CONSTRAINT_NAME { get; set; }
        public string CHECK_CLAUSE { get; set; }
        public string ROUNDING_MODE { get; set; }
        public string SYSTEM_CONSTRAINT_SCHEMA { get; set; }
    }
}
