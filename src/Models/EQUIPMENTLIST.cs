/*
 * Holds one row of an equipment list: current status and assignment, sale details, title, class
 * and type, queue and buyer number. Sale number and sale date are non-nullable here, so an unset
 * value reads as 0 and DateTime.MinValue.
 */
using System;

namespace EvviLin.Models
{
    public class EQUIPMENTLIST
    {
        public int EQUIPMENTID { get; set; }
        public int STATUSID { get; set; }
        public string STATUS { get; set; }
        public int ASSIGNEDUSERID { get; set; }
        public int ENTEREDBYUSERID { get; set; }
        public System.DateTime ACTIVITYDATE { get; set; }
        public Nullable<System.DateTime> DUEDATE { get; set; }
        public decimal SASAL_ { get; set; }
        public System.DateTime SASLDT { get; set; }
        public string SACITY { get; set; }
        public string SAST { get; set; }
        public string TRSLSM { get; set; }
        public string TITLE { get; set; }
        /// <summary>
        /// Class and type IDs are nullable while TYPE is a required decimal, so a row can carry a
        /// type number without a type ID.
        /// </summary>
        public Nullable<int> CLASSID { get; set; }
        public string CLASS { get; set; }
        public string CLDESC { get; set; }
        public Nullable<int> TYPEID { get; set; }
        public decimal TYPE { get; set; }
        public string TYDESC { get; set; }
        public Nullable<int> QUEUEID { get; set; }
        public decimal TRBYR_ { get; set; }
    }
}
