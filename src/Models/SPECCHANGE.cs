/*
 * Records, for an EQUIPMENTID and EQUIPMENTFIELDID, a FIELDNAME with ORIGINALSPECVALUE and
 * FINALSPECVALUE, a PRINTED text value, and CREATEDATE and UPDATEDATE timestamps.
 */
using System;

namespace EvviLin.Models
{
    public partial class SPECCHANGE
    {
        public int SPECCHANGEID { get; set; }
        public int EQUIPMENTID { get; set; }
        public int EQUIPMENTFIELDID { get; set; }
        public string FIELDNAME { get; set; }
        public string PRINTED { get; set; }
        public string ORIGINALSPECVALUE { get; set; }
        public string FINALSPECVALUE { get; set; }
        public DateTime CREATEDATE { get; set; }
        public DateTime UPDATEDATE { get; set; }
    }
}
