/*
 * A row pairing a trigger with an event object table, both by schema and name, with
 * TRIGGERED_UPDATE_COLUMNS held as a single string. It has no logic.
 */
namespace EvviLin.Models
{
    public partial class SYSTRIGUPD
    {
        public string TRIGGER_SCHEMA { get; set; }
        public string TRIGGER_NAME { get; set; }
        public string EVENT_OBJECT_SCHEMA { get; set; }
        public string EVENT_OBJECT_TABLE { get; set; }
        public string TRIGGERED_UPDATE_COLUMNS { get; set; }
        public string SYSTEM_TRIGGER_SCHEMA { get; set; }
        public string SYSTEM_EVENT_OBJECT_SCHEMA { get; set; }
        public string SYSTEM_EVENT_OBJECT_TABLE { get; set; }
    }
}
