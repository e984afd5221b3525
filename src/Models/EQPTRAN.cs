/*
 * Plain row class for one equipment transaction. EQUIPMENTID is its only non-nullable int id,
 * three nullable int ids may be absent, and the TR columns are decimals or strings. EQPCLA is a
 * virtual reference to a related EQPCLA object.
 */
using System;

namespace EvviLin.Models
{
    /// <summary>
    /// Equipment transaction row: one unit with its sale, lot, consignor, buyer and creditor.
    /// The TR columns carry the same types as in PCPTRAN.
    /// </summary>
    public class EQPTRAN
    {
        public int EQUIPMENTID { get; set; }
        /// <summary>
        /// Null is a valid value for CLASSID, CONSIGNORID and BUYERCUSGTID. The decimal TR columns
        /// instead read as 0 when never set.
        /// </summary>
        public Nullable<int> CLASSID { get; set; }
        public Nullable<int> CONSIGNORID { get; set; }
        public Nullable<int> BUYERCUSGTID { get; set; }
        public string TRSTAT { get; set; }
        /// <summary>
        /// Because decimals default to 0, a TRSEQ_ or TRSAL_ of 0 cannot be told apart from one
        /// never assigned.
        /// </summary>
        public decimal TRSEQ_ { get; set; }
        public string TRCLAS { get; set; }
        public string TRMAKE { get; set; }
        public decimal TRYEAR { get; set; }
        public string TRMODL { get; set; }
        public decimal TRSAL_ { get; set; }
        public decimal TRCSGN { get; set; }
        public decimal TRCNTC { get; set; }
        public decimal TRBYR_ { get; set; }
        public decimal TRBCNT { get; set; }
        public decimal TRBID_ { get; set; }
        public decimal TRTYPE { get; set; }
        public decimal TRLOT_ { get; set; }
        public string TRSERL { get; set; }
        public string TRCUNT { get; set; }
        public string TRSLSM { get; set; }
        public decimal TRLOWQ { get; set; }
        public decimal TRHIQU { get; set; }
        public decimal TRCOND { get; set; }
        public decimal TRODMT { get; set; }
        public decimal TRPRCE { get; set; }
        public string TRSTYP { get; set; }
        public string TREXF2 { get; set; }
        public decimal TRCRDN { get; set; }
        public decimal TRCRDC { get; set; }
        public string TRDESCR { get; set; }
        public string TRNOTES { get; set; }

        /// <summary>
        /// Virtual, so a subclass such as an Entity Framework proxy can override it to load the
        /// related row on first access.
        /// </summary>
        public virtual EQPCLA EQPCLA { get; set; }
    }
}
