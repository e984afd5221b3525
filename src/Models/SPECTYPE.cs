/*
 * An entity for one spec type. It links to one equipment field, holds a set of specs, and refers
 * to other SPECTYPE objects through the SPECTYPE1 collection and the SPECTYPE2 reference.
 */
namespace EvviLin.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class SPECTYPE
    {
        public SPECTYPE()
        {
            // Both collections start as empty sets, so callers can add to them or enumerate them
            // before anything is loaded.
            this.SPECs = new HashSet<SPEC>();
            this.SPECTYPE1 = new HashSet<SPECTYPE>();
        }
    
        public int SPECTYPEID { get; set; }
        public string DESCRIPTION { get; set; }
        public string ACTIVE { get; set; }
        public Nullable<int> PARENTSPECTYPEID { get; set; }
        public Nullable<int> EQUIPMENTFIELDID { get; set; }
        public Nullable<int> DEFAULTSPECID { get; set; }
    
        public virtual EQUIPMENTFIELD EQUIPMENTFIELD { get; set; }
        public virtual ICollection<SPEC> SPECs { get; set; }
        public virtual ICollection<SPECTYPE> SPECTYPE1 { get; set; }
        public virtual SPECTYPE SPECTYPE2 { get; set; }
    }
}
