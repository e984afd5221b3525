/*
 * Has the same members as REFRESHDB, except that it adds a HASID text field and has no LIMITCOLMN
 * or LMTSCRIPT1.
 */
using System;

namespace EvviLin.Models
{
    public partial class REFRESHDBO
    {
        public int SEQUENCE { get; set; }
        public string TABLENAM { get; set; }
        public string HASID { get; set; }
        public string IDCOLUMN { get; set; }
        public string FROMLIB { get; set; }
        public string TOLIB { get; set; }
        public string PGMLIB { get; set; }
        public string RUNERROR { get; set; }
        /// <summary>
        /// EXECUTED is a non-nullable DateTime, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime EXECUTED { get; set; }
        public string CMDTYPE1 { get; set; }
        public string CMDSCRIPT1 { get; set; }
        public string CMDTYPE2 { get; set; }
        public string CMDSCRIPT2 { get; set; }
        public string CMDTYPE3 { get; set; }
        public string CMDSCRIPT3 { get; set; }
        public string ERRORLOG { get; set; }
    }
}
