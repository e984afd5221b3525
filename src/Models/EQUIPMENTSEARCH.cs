/*
 * Holds one equipment search result row. It carries identity and serial, make and model with
 * descriptions, type and class with their IDs, year, mileage, dimensions and prices. It also holds
 * sale details, flags kept as strings, and the seller's and buyer's search codes and names.
 */
using System;

namespace EvviLin.Models
{
    public class EQUIPMENTSEARCH
    {
        public int EQUIPMENTID { get; set; }
        public decimal TRSEQ_ { get; set; }
        public string TRSERL { get; set; }
        public string TRMAKE { get; set; }
        public string MKDESC { get; set; }
        public string TRMODL { get; set; }
        public Nullable<int> TYPEID { get; set; }
        public decimal TRTYPE { get; set; }
        public string TYDESC { get; set; }
        public Nullable<int> CLASSID { get; set; }
        public string TRCLAS { get; set; }
        public decimal TRYEAR { get; set; }
        public string CLDESC { get; set; }
        public string TRSTYP { get; set; }
        public string SUBTYPE { get; set; }
        /// <summary>
        /// MILEAGE is a decimal, matching the decimal mileage bounds on Db2AdvancedSearchRecord.
        /// </summary>
        public decimal MILEAGE { get; set; }
        public decimal ECM { get; set; }
        public Nullable<decimal> SASAL_ { get; set; }
        /// <summary>
        /// SASLDT is a string here, while EQUIPMENTINFO and EQUIPMENTVIEW hold it as a nullable
        /// DateTime, so any date comparison needs parsing first.
        /// </summary>
        public string SASLDT { get; set; }
        public string SACITY { get; set; }
        public string SAST { get; set; }
        public string SALELOCATION { get; set; }
        public decimal TRCSGN { get; set; }
        public decimal TRCNTC { get; set; }
        public decimal TRLTHF { get; set; }
        public decimal TRWIDE { get; set; }
        public decimal TRCRDN { get; set; }
        public decimal TRCRDC { get; set; }
        public decimal TRBYR_ { get; set; }
        public decimal TRBCNT { get; set; }
        public decimal TRPRCE { get; set; }
        public decimal TRCOND { get; set; }
        public string TRSLSM { get; set; }
        /// <summary>
        /// TRHPWR is a string while TRLTHF and TRWIDE are decimals, so horsepower values compare as
        /// text unless parsed.
        /// </summary>
        public string TRHPWR { get; set; }
        public string TRESPEC { get; set; }
        public string TRS069 { get; set; }
        public string TRNONRUN { get; set; }
        public string TRCUNT { get; set; }
        public decimal TRLOT_ { get; set; }
        public string TRDESCR { get; set; }
        public string SELCUCSRH { get; set; }
        public string SELCUNAME { get; set; }
        public string BUYCUCSRH { get; set; }
        public string BUYCUNAME { get; set; }
    }
}
