/*
 * Plain data classes, in a file that imports Entity Framework's System.Data.Entity namespace, that
 * each hold one row of values as auto-properties with no logic, validation or derived values, so
 * no order of calls matters. Every numeric, date and time member is non-nullable, so an unset one
 * reads as zero, TimeSpan.Zero or DateTime.MinValue rather than null. The one exception is
 * CUPEMAIL.TIMEPULLED, which can be null. COPICKUPLG is the only class that refers to other
 * entities, through two virtual navigation properties.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Net.Http;
using System.Web;

namespace EvviLin.Models
{
    /// <summary>
    /// TRSAL_, TRTYPE, TRLOT_ and TRYEAR are decimal, so comparing them with int literals relies on
    /// implicit widening. The remaining members are strings and may be null.
    /// </summary>
    public class CHECKVIN
    {
        public string TYCODE { get; set; }
        public decimal TRSAL_ { get; set; }
        public decimal TRTYPE { get; set; }
        public decimal TRLOT_ { get; set; }
        public string TRCLAS { get; set; }
        public decimal TRYEAR { get; set; }
        public string TRMAKE { get; set; }
        public string TRMODL { get; set; }
        public string TRSTYP { get; set; }
        public string TRSERL { get; set; }
        public string TRCKVIN { get; set; }
        public string SUB_TYPE { get; set; }
        public string CONSIGNOR { get; set; }
    }

    /// <summary>
    /// EQUIPMENTID and USERID are plain int values beside the EQPTRAN and USER navigation
    /// properties. Nothing in this class keeps the numbers in step with the related objects.
    /// </summary>
    public class COPICKUPLG
    {

        /// <summary>
        /// Non-nullable int, so a new instance starts at 0 until a value is assigned.
        /// </summary>
        public int PICKUPLOGID { get; set; }
        public int EQUIPMENTID { get; set; }
        public string DRIVERNAME { get; set; }
        public string DRIVERPHONE { get; set; }
        public string DRIVERSTATE { get; set; }
        public string DRIVERLICENSENBR { get; set; }
        public string RELEASEREASON { get; set; }
        public int USERID { get; set; }
        /// <summary>
        /// CREATEDATE and UPDATEDATE start as DateTime.MinValue. Nothing here stamps them, so
        /// whoever builds the object must set both.
        /// </summary>
        public DateTime CREATEDATE { get; set; }
        public DateTime UPDATEDATE { get; set; }

        /// <summary>
        /// Declared virtual so Entity Framework, when proxy creation and lazy loading are enabled,
        /// can override it and load the related EQPTRAN on first access. Otherwise it stays null
        /// unless loaded explicitly or through Include.
        /// </summary>
        public virtual EQPTRAN EQPTRAN { get; set; }
        /// <summary>
        /// The same lazy-loading rule as for EQPTRAN applies to the related USER.
        /// </summary>
        public virtual USER USER { get; set; }

    }

    /// <summary>
    /// Per-category counts are int and amounts are decimal. TOTAL_UNITS_SOLD and TOTAL_SOLD are
    /// stored as given, since nothing here adds up the TRACTOR, TRAILER, PNUMBER and MISC fields.
    /// </summary>
    public class CRPCSGN
    {
        public int CRMLOGID { get; set; }
        public decimal SALE_NUMBER { get; set; }
        public int CONSIGNORID { get; set; }
        public decimal CUSTNBR { get; set; }
        public decimal CNTCNBR { get; set; }
        public string SALES_REP { get; set; }
        public int TRACTOR_COUNT { get; set; }
        public decimal TRACTOR_SOLD { get; set; }
        public int TRAILER_COUNT { get; set; }
        public decimal TRAILER_SOLD { get; set; }
        public int PNUMBER_COUNT { get; set; }
        public decimal PNUMBER_SOLD { get; set; }
        public int MISC_COUNT { get; set; }
        public decimal MISC_SOLD { get; set; }
        public int TOTAL_UNITS_SOLD { get; set; }
        public decimal TOTAL_SOLD { get; set; }

        /// <summary>
        /// Non-nullable, so an unset CRMUPDATE reads as DateTime.MinValue.
        /// </summary>
        public DateTime CRMUPDATE { get; set; }



    }

    /// <summary>
    /// CUCUST and CUCNTC are decimal, as CUSTNBR and CNTCNBR are in the other classes here. Any
    /// lookup between them therefore needs no numeric conversion.
    /// </summary>
    public class CRPCUST
    {
        public int CRMLOGID { get; set; }
        public string CUSTFG { get; set; }
        public int CUSTOMERID { get; set; }
        public decimal CUCUST { get; set; }
        public decimal CUCNTC { get; set; }
        public decimal CURCON { get; set; }
        public decimal CURBCN { get; set; }
        public string CUSRCH { get; set; }
        public string CUCSRH { get; set; }
        public string CUTITL { get; set; }
        public string CUNAME { get; set; }
        public string CUFNAM { get; set; }
        public string CULNAM { get; set; }
        public string CUMI { get; set; }
        public string CUPAD1 { get; set; }
        public string CUPAD2 { get; set; }
        public string CUPCTY { get; set; }
        public string CUPSTA { get; set; }
        public string CUPZIP { get; set; }
        public string CUPCNY { get; set; }
        public string CUMAD1 { get; set; }
        public string CUMAD2 { get; set; }
        public string CUMCTY { get; set; }
        public string CUMSTA { get; set; }
        public string CUMZIP { get; set; }
        public string CUMCNY { get; set; }
        public decimal CUPHN_ { get; set; }
        public decimal CUFAX_ { get; set; }
        public decimal CUOPH_ { get; set; }
        public decimal CUPGR_ { get; set; }
        public decimal CUCELL { get; set; }
        public string CUEMAL { get; set; }
        public string CUEMNT { get; set; }
        public string CUINTA { get; set; }
        public string CUSALU { get; set; }
        public string CUSTAT { get; set; }
        public string CUWLMT { get; set; }
        public string CUIORG { get; set; }
        public string CUHUCN { get; set; }
        public string CUMFLG { get; set; }
        public decimal CUYRST { get; set; }
        public string CUCLAS { get; set; }
        public string CUPBID { get; set; }
        public string CUREGN { get; set; }
        /// <summary>
        /// Every DateTime member in this class is non-nullable, so an absent date shows as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime CUBDAT { get; set; }
        public DateTime CUADAT { get; set; }
        public string CUCHLD { get; set; }
        public string CUSNAM { get; set; }
        public string CUHOBB { get; set; }
        public DateTime CULSAD { get; set; }
        public DateTime CULSBD { get; set; }
        public DateTime CULSSD { get; set; }
        public decimal CUTRDB { get; set; }
        public decimal CUTLDB { get; set; }
        public decimal CUPNDB { get; set; }
        public decimal CUMSDB { get; set; }
        public decimal CUTTDB { get; set; }
        public decimal CUTRDS { get; set; }
        public decimal CUTLDS { get; set; }
        public decimal CUPNDS { get; set; }
        public decimal CUMSDS { get; set; }
        public decimal CUTTDS { get; set; }
        public string CULCTA { get; set; }
        public string CULSTA { get; set; }
        public string CULCTB { get; set; }
        public string CULSTB { get; set; }
        public string CULCTS { get; set; }
        public string CULSTS { get; set; }
        public string CUSLSM { get; set; }
        public string CURSAL { get; set; }
        public string CUICNO { get; set; }
        public decimal CUMFDT { get; set; }
        public string CUDLRF { get; set; }
        public string CUDLRN { get; set; }
        public string CUPHBD { get; set; }
        public string CUOTRF { get; set; }
        public string CUFIDS { get; set; }
        public string CUDLNM { get; set; }
        public decimal CUCRSC { get; set; }
        public DateTime CUCRSD { get; set; }
        public string CUWUID { get; set; }
        public string CUWUPW { get; set; }
        public decimal CUPRMBD { get; set; }
        public string CUEXF1 { get; set; }
        public string CUEXF2 { get; set; }
        public string CUEXA1 { get; set; }
        public string CUEXA2 { get; set; }
        public string CUREPLCK { get; set; }
        public string CUUSER { get; set; }
        public DateTime CUCRTD { get; set; }
        public DateTime CUDSTP { get; set; }
        /// <summary>
        /// CUCRTT and CUTSTP are TimeSpan, not DateTime, and start at TimeSpan.Zero when unset.
        /// </summary>
        public TimeSpan CUCRTT { get; set; }
        public TimeSpan CUTSTP { get; set; }
        public decimal CULSTCM { get; set; }
        public decimal CUAVGCM { get; set; }
        public decimal CUBGHTPY { get; set; }
        public decimal CUBGHTCY { get; set; }
        public decimal CUSLDPY { get; set; }
        public decimal CUSLDCY { get; set; }
        public DateTime CUCRMUPD { get; set; }

    }

    /// <summary>
    /// Has no date members; the figures come in two parallel sets, the second marked with the _PY
    /// suffix.
    /// </summary>
    public class CRPSLH
    {
        public string SALES_REP { get; set; }
        public decimal SALE_NUMBER { get; set; }
        public int CONSIGNOR_COUNT { get; set; }
        public int TRACTOR_COUNT { get; set; }
        public decimal TRACTOR_SOLD { get; set; }
        public int TRAILER_COUNT { get; set; }
        public decimal TRAILER_SOLD { get; set; }
        public int PNUMBER_COUNT { get; set; }
        public decimal PNUMBER_SOLD { get; set; }
        public int TOTAL_UNITS_SOLD { get; set; }
        public decimal TOTAL_SOLD { get; set; }
        /// <summary>
        /// From here each _PY property repeats a figure above, from SALE_NUMBER down to TOTAL_SOLD,
        /// with the same type. SALES_REP alone has no _PY counterpart.
        /// </summary>
        public decimal SALE_NUMBER_PY { get; set; }
        public int CONSIGNOR_COUNT_PY { get; set; }
        public int TRACTOR_COUNT_PY { get; set; }
        public decimal TRACTOR_SOLD_PY { get; set; }
        public int TRAILER_COUNT_PY { get; set; }
        public decimal TRAILER_SOLD_PY { get; set; }
        public int PNUMBER_COUNT_PY { get; set; }
        public decimal PNUMBER_SOLD_PY { get; set; }
        public int TOTAL_UNITS_SOLD_PY { get; set; }
        public decimal TOTAL_SOLD_PY { get; set; }
    }

    /// <summary>
    /// FROM_REP and TO_REP are free strings. Nothing here checks that they differ or that they
    /// match SALES_REP values in other classes.
    /// </summary>
    public class CRPSRLG
    {
        public int CUSTOMERID { get; set; }
        public string FROM_REP { get; set; }
        public string TO_REP { get; set; }
        /// <summary>
        /// Non-nullable, so it defaults to DateTime.MinValue when unset.
        /// </summary>
        public DateTime TRANS_DATE { get; set; }
    }
    /// <summary>
    /// Holds five values, with SLSALE the only decimal and the rest strings.
    /// </summary>
    public class CTPSELLR
    {
        public string SLSTAT { get; set; }
        public decimal SLSALE { get; set; }
        public string SLNAME { get; set; }
        public string SLCITY { get; set; }
        public string SLST { get; set; }

    }

    /// <summary>
    /// TIMEPULLED is the only nullable DateTime in this file. Unlike every other date here, it can
    /// stay null to show that no time was set.
    /// </summary>
    public class CUPEMAIL
    {
        public string EMAILADDR { get; set; }
        public string EMAILFLAG { get; set; }
        public string EMAILSOURCE { get; set; }
        public string NOTES { get; set; }
        public DateTime? TIMEPULLED { get; set; }

    }

    /// <summary>
    /// CUSTNBR and CNTCNBR are decimal, matching their type in CRPCSGN, CUPEMLOG and CUPUNSUB.
    /// Values can therefore be compared across these classes without conversion.
    /// </summary>
    public class CUPEMFRI
    {
        public decimal CUSTNBR { get; set; }
        public decimal CNTCNBR { get; set; }
        public string EMAILFLAG { get; set; }
        public string EMAILADDR { get; set; }
        public string DIVISION { get; set; }
        public string EMAILNOTCE { get; set; }

    }

    /// <summary>
    /// TRANDATE is non-nullable, while FRMEMAIL, TOEMAIL and NOTES are strings that may be null.
    /// </summary>
    public class CUPEMLOG
    {
        public string TOFRMEMSY { get; set; }
        public decimal CUSTNBR { get; set; }
        public decimal CNTCNBR { get; set; }
        public string FRMEMAIL { get; set; }
        public string TOEMAIL { get; set; }
        public DateTime TRANDATE { get; set; }
        public string NOTES { get; set; }
    }

    /// <summary>
    /// Has the same three property names and types as CUR0005_Result, in a different order. Nothing
    /// here converts one into the other.
    /// </summary>
    public class CUPEMTOI
    {
        public string EMAILADDR { get; set; }
        public string EMAILLIST { get; set; }
        public string EMAILFLAG { get; set; }

    }

    public class CUPUNSUB
    {
        public decimal CUSTNBR { get; set; }
        public decimal CNTCNBR { get; set; }
        public string EMAILADDR { get; set; }
        /// <summary>
        /// Non-nullable, so an unset UNSUBDATE reads as DateTime.MinValue.
        /// </summary>
        public DateTime UNSUBDATE { get; set; }
        public string NOTES { get; set; }
    }


    /// <summary>
    /// Shares EMAILADDR, EMAILFLAG and EMAILLIST with CUPEMTOI. Because they are separate classes,
    /// moving values between them means copying each property.
    /// </summary>
    public class CUR0005_Result
    {
        public string EMAILADDR { get; set; }
        public string EMAILFLAG { get; set; }
        public string EMAILLIST { get; set; }
    }

}
