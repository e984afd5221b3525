/*
 * Holds text settings for a table named by TABLENAM: IDCOLUMN, FROMLIB, TOLIB and PGMLIB, three
 * numbered CMDTYPE and CMDSCRIPT pairs, a LIMITCOLMN with LMTSCRIPT1, and RUNERROR, ERRORLOG and
 * an EXECUTED DateTime, alongside an int SEQUENCE.
 */
using System;

namespace EvviLin.Models
{
    public partial class REFRESHDB
    {
        public int SEQUENCE { get; set; }
        public string TABLENAM { get; set; }
        public string IDCOLUMN { get; set; }
        public string FROMLIB { get; set; }
        public string TOLIB { get; set; }
        public string PGMLIB { get; set; }
        public string RUNERROR { get; set; }
        public DateTime EXECUTED { get; set; }
        public string CMDTYPE1 { get; set; }
        public string CMDSCRIPT1 { get; set; }
        public string CMDTYPE2 { get; set; }
        public string CMDSCRIPT2 { get; set; }
        public string CMDTYPE3 { get; set; }
        public string CMDSCRIPT3 { get; set; }
        public string ERRORLOG { get; set; }
        public string LIMITCOLMN { get; set; }
        public string LMTSCRIPT1 { get; set; }
    }
}
