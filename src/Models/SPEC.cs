/*
 * Spec entity whose constructor starts EQUIPMENT_SPEC and SPEC1 as empty HashSets. SPEC1 and SPEC2
 * both refer back to SPEC, one as a collection and one as a single instance, so specs can relate
 * to other specs.
 */
using System.Collections.Generic;

namespace EvviLin.Models
{
    public partial class SPEC
    {
        public SPEC()
        {
            EQUIPMENT_SPEC = new HashSet<EQUIPMENT_SPEC>();
            SPEC1 = new HashSet<SPEC>();
        }

        public int SPECID { get; set; }
        public string DESCRIPTION { get; set; }
        public string PRINTDESC { get; set; }
        public int SPECTYPEID { get; set; }
        public int? CATEGORYID { get; set; }
        /// <summary>
        /// PARENTSPECID, CATEGORYID and ORDERBY are nullable, while SPECTYPEID is required.
        /// </summary>
        public int? PARENTSPECID { get; set; }
        public string ACTIVE { get; set; }
        public int? ORDERBY { get; set; }

        public virtual ICollection<EQUIPMENT_SPEC> EQUIPMENT_SPEC { get; set; }
        public virtual SPECTYPE SPECTYPE { get; set; }
        public virtual ICollection<SPEC> SPEC1 { get; set; }
        public virtual SPEC SPEC2 { get; set; }
    }
}
