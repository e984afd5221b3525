/*
 * A row describing one trigger. It holds the trigger's name and schema, the event and table it
 * fires on, its order, condition, statement, timing and mode, its transition names, its program,
 * its state flags and its text.
 */
namespace EvviLin.Models
{
    using System;
    
    public partial class SYSTRIGGER
    {
        public string TRIGGER_SCHEMA { get; set; }
        public string TRIGGER_NAME { get; set; }
        public string EVENT_MANIPULATION { get; set; }
        public string EVENT_OBJECT_SCHEMA { get; set; }
        public string EVENT_OBJECT_TABLE { get; set; }
        /// <summary>
        /// ACTION_ORDER is a non-nullable int, so it reads 0 when unset.
        /// </summary>
        public int ACTION_ORDER { get; set; }
        public string ACTION_CONDITION { get; set; }
        public string ACTION_STATEMENT { get; set; }
        public string ACTION_ORIENTATION { get; set; }
        public string ACTION_TIMING { get; set; }
        public string TRIGGER_MODE { get; set; }
        public string ACTION_REFERENCE_OLD_ROW { get; set; }
        public string ACTION_REFERENCE_NEW_ROW { get; set; }
        public string ACTION_REFERENCE_OLD_TABLE { get; set; }
        public string ACTION_REFERENCE_NEW_TABLE { get; set; }
        public string SQL_PATH { get; set; }
        /// <summary>
        /// CREATED is a non-nullable DateTime, so an unset value reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        public System.DateTime CREATED { get; set; }
        public string TRIGGER_PROGRAM_NAME { get; set; }
        public string TRIGGER_PROGRAM_LIBRARY { get; set; }
        /// <summary>
        /// OPERATIVE, ENABLED, THREADSAFE and the flags after them are strings, so callers must
        /// compare text rather than test bools.
        /// </summary>
        public string OPERATIVE { get; set; }
        public string ENABLED { get; set; }
        public string THREADSAFE { get; set; }
        public string MULTITHREADED_JOB_ACTION { get; set; }
        public string ALLOW_REPEATED_CHANGE { get; set; }
        public string TRIGGER_UPDATE_CONDITION { get; set; }
        public string TRIGGER_DEFINER { get; set; }
        public string TRIGGER_TEXT { get; set; }
        public string LONG_COMMENT { get; set; }
        public string ROUNDING_MODE { get; set; }
        public string SYSTEM_TRIGGER_SCHEMA { get; set; }
        public string SYSTEM_EVENT_OBJECT_SCHEMA { get; set; }
        public string SYSTEM_EVENT_OBJECT_TABLE { get; set; }
    }
}
