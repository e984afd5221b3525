/*
 * Declares flat data-holding classes with only auto-implemented properties and no methods,
 * constructors or validation; each instance is one record whose values are set and read by other
 * code. The classes share no state and call nothing. Property types differ between classes with
 * similar names, for example sale, sequence and lot numbers are decimal in some classes and int in
 * others, so moving values between them needs explicit conversion. Non-nullable value-type
 * properties default to 0 or DateTime.MinValue, so an unset value can't be told apart from a real
 * zero unless the property is Nullable.
 */
using System;

namespace EvviLin.Models
{
    /// <summary>
    /// Wide record combining a TR-prefixed group of properties with an SA-prefixed group further
    /// down. Only CLASSID, PARENTEQID, CONSIGNORID, CONSIGNORCUSTID and BUYERCUSGTID are nullable;
    /// every other numeric or date property always holds a value, 0 or DateTime.MinValue when never
    /// set.
    /// </summary>
    public class VEQUIPSALE
    {
        public string TRSTAT { get; set; }
        /// <summary>
        /// TRSEQ_ is decimal while EQUIPMENTID is int, so the two identifiers can't be compared
        /// without converting one of them.
        /// </summary>
        public decimal TRSEQ_ { get; set; }
        public int EQUIPMENTID { get; set; }
        public Nullable<int> CLASSID { get; set; }
        public Nullable<int> PARENTEQID { get; set; }
        public string TRESPEC { get; set; }
        public string TRCLAS { get; set; }
        public string TRMAKE { get; set; }
        public decimal TRYEAR { get; set; }
        public string TRMODL { get; set; }
        public string TRDVID { get; set; }
        public decimal TRSAL_ { get; set; }
        /// <summary>
        /// TRSLDT is a DateTime, while the SA group holds both a DateTime SASLDT and a decimal
        /// SADATE; the decimal form needs its own conversion before date arithmetic.
        /// </summary>
        public System.DateTime TRSLDT { get; set; }
        public string TRSRCH { get; set; }
        public decimal TRCSGN { get; set; }
        public decimal TRCNTC { get; set; }
        public Nullable<int> CONSIGNORID { get; set; }
        public Nullable<int> CONSIGNORCUSTID { get; set; }
        public decimal TRSCSN { get; set; }
        public Nullable<int> BUYERCUSGTID { get; set; }
        public decimal TRBYR_ { get; set; }
        public decimal TRBCNT { get; set; }
        public decimal TRBID_ { get; set; }
        public decimal TRINV_ { get; set; }
        public decimal TRTYPE { get; set; }
        public decimal TRLOT_ { get; set; }
        public string TRLOTA { get; set; }
        public decimal TRSORD { get; set; }
        public decimal TRGROUP { get; set; }
        public string TRTTL_ { get; set; }
        public string TRSERL { get; set; }
        public string TRCUNT { get; set; }
        public string TRSLSM { get; set; }
        public string TRCRFG { get; set; }
        public decimal TRLOWQ { get; set; }
        public decimal TRHIQU { get; set; }
        public string TRTTLS { get; set; }
        public decimal TRCOND { get; set; }
        public string TRHOLD { get; set; }
        public decimal TRODMT { get; set; }
        public decimal TRECM { get; set; }
        public decimal TRPRCE { get; set; }
        public string TRCOMC { get; set; }
        public decimal TRCAMT { get; set; }
        public string TRADVC { get; set; }
        public decimal TRADVA { get; set; }
        /// <summary>
        /// TRS001 through TRS035 are all strings, as is the later numbered run starting at TRS062;
        /// numeric content in them must be parsed before use.
        /// </summary>
        public string TRS001 { get; set; }
        public string TRS002 { get; set; }
        public string TRS003 { get; set; }
        public string TRS004 { get; set; }
        public string TRS005 { get; set; }
        public string TRS006 { get; set; }
        public string TRS007 { get; set; }
        public string TRS008 { get; set; }
        public string TRS009 { get; set; }
        public string TRS010 { get; set; }
        public string TRS011 { get; set; }
        public string TRS012 { get; set; }
        public string TRS013 { get; set; }
        public string TRS014 { get; set; }
        public string TRS015 { get; set; }
        public string TRS016 { get; set; }
        public string TRS017 { get; set; }
        public string TRS018 { get; set; }
        public string TRS019 { get; set; }
        public string TRS020 { get; set; }
        public string TRS021 { get; set; }
        public string TRS022 { get; set; }
        public string TRS023 { get; set; }
        public string TRS024 { get; set; }
        public string TRS025 { get; set; }
        public string TRS026 { get; set; }
        public string TRS027 { get; set; }
        public string TRS028 { get; set; }
        public string TRS029 { get; set; }
        public string TRS030 { get; set; }
        public string TRS031 { get; set; }
        public string TRS032 { get; set; }
        public string TRS033 { get; set; }
        public string TRS034 { get; set; }
        public string TRS035 { get; set; }
        public string TRENGT { get; set; }
        public string TRTRNT { get; set; }
        public string TRWCLR { get; set; }
        public string TRDMPV { get; set; }
        public string TRAUTO { get; set; }
        public string TRSLPR { get; set; }
        public decimal TRWHLB { get; set; }
        public decimal TRFLTK { get; set; }
        public decimal TRCABS { get; set; }
        public string TREWTY { get; set; }
        public decimal TREWTM { get; set; }
        public string TRTWTY { get; set; }
        public decimal TRTWTM { get; set; }
        public decimal TRLTHF { get; set; }
        public decimal TRLTHI { get; set; }
        public decimal TRWIDE { get; set; }
        public decimal TRSIDE { get; set; }
        public decimal TRDROP { get; set; }
        public decimal TRWNCH { get; set; }
        public decimal TRCPCT { get; set; }
        public string TRCAPM { get; set; }
        public string TRCMP_ { get; set; }
        /// <summary>
        /// TRCMP1 through TRCMP5 are decimals stored next to the string TRCMP_; the class keeps no
        /// link between them.
        /// </summary>
        public decimal TRCMP1 { get; set; }
        public decimal TRCMP2 { get; set; }
        public decimal TRCMP3 { get; set; }
        public decimal TRCMP4 { get; set; }
        public decimal TRCMP5 { get; set; }
        public decimal TRDCKH { get; set; }
        public decimal TRMDKF { get; set; }
        public decimal TRMDKI { get; set; }
        public decimal TRTDKF { get; set; }
        public decimal TRTDKI { get; set; }
        public decimal TRRDKF { get; set; }
        public decimal TRRDKI { get; set; }
        public decimal TRDORW { get; set; }
        public decimal TRFRNT { get; set; }
        public decimal TRRERT { get; set; }
        public decimal TRINHT { get; set; }
        public decimal TRINHR { get; set; }
        public decimal TRHGHF { get; set; }
        public decimal TRHGHI { get; set; }
        public decimal TRWLFT { get; set; }
        public decimal TRWLIN { get; set; }
        public string TRTUBX { get; set; }
        public decimal TRBXFT { get; set; }
        public decimal TRBXIN { get; set; }
        public decimal TREXFT { get; set; }
        public decimal TREXIN { get; set; }
        public decimal TRKNGP { get; set; }
        public string TRDPST { get; set; }
        public string TRNEWC { get; set; }
        public string TRKITC { get; set; }
        public string TRHPWR { get; set; }
        public decimal TRUHRS { get; set; }
        public decimal TRREND { get; set; }
        public decimal TRATIO { get; set; }
        public string TRRESP { get; set; }
        public string TRSETT { get; set; }
        public string TRINVT { get; set; }
        public string TRSLST { get; set; }
        public string TRSTYP { get; set; }
        public string TRCTDT { get; set; }
        public string TRACTM { get; set; }
        public string TRFLG1 { get; set; }
        public string TRFLG2 { get; set; }
        public string TREXP1 { get; set; }
        public decimal TREXP2 { get; set; }
        public string TRS062 { get; set; }
        public string TRS063 { get; set; }
        public string TRS064 { get; set; }
        public string TRS065 { get; set; }
        public string TRS066 { get; set; }
        public string TRS067 { get; set; }
        public string TRS068 { get; set; }
        public string TRS069 { get; set; }
        public string TRS070 { get; set; }
        public string TRS071 { get; set; }
        /// <summary>
        /// Non-nullable DateTime; reads DateTime.MinValue when not set.
        /// </summary>
        public System.DateTime TRIDAT { get; set; }
        public string TREQLC { get; set; }
        public decimal TRFRCD { get; set; }
        public decimal TRORDL { get; set; }
        public decimal TRFMKT { get; set; }
        public decimal TRNETA { get; set; }
        public string TRADV { get; set; }
        public string TRINCC { get; set; }
        public string TRSERL2 { get; set; }
        public string TREXA1 { get; set; }
        public string TREXA2 { get; set; }
        public decimal TREXN1 { get; set; }
        public decimal TREXN2 { get; set; }
        public string TREXF1 { get; set; }
        public string TREXF2 { get; set; }
        public string TRCKVFL { get; set; }
        public string TRCKVIN { get; set; }
        public string TRTTLIN { get; set; }
        public string TRCONT { get; set; }
        public string TRCRDD { get; set; }
        public decimal TRCRDN { get; set; }
        public decimal TRCRDC { get; set; }
        public string TRNONRUN { get; set; }
        public string TRWRNTY { get; set; }
        public string TRUPPGM { get; set; }
        public string TRUSER { get; set; }
        /// <summary>
        /// Date and time of day are kept apart: TRCRTD with TRCRTT, and TRDSTP with TRTSTP. Adding
        /// the TimeSpan to the DateTime, as TRCRTD.Add(TRCRTT), gives one point in time; if TRCRTD
        /// carries its own time part, the sum is offset by it.
        /// </summary>
        public System.DateTime TRCRTD { get; set; }
        public System.TimeSpan TRCRTT { get; set; }
        public System.DateTime TRDSTP { get; set; }
        public System.TimeSpan TRTSTP { get; set; }
        public string TRNOTES { get; set; }
        public string TRDESCR { get; set; }
        public string TREDFLG { get; set; }
        public string TREDMSG { get; set; }
        public decimal TRODMTW { get; set; }
        public string TRCHKIN { get; set; }
        public decimal TRCHGRP { get; set; }
        public string TRADLINF { get; set; }
        /// <summary>
        /// SA-prefixed properties start here and continue to the end of the class.
        /// </summary>
        public string SASTFG { get; set; }
        public decimal SASAL_ { get; set; }
        /// <summary>
        /// A decimal date field, unlike the DateTime SASLDT and SACUTOFF below.
        /// </summary>
        public decimal SADATE { get; set; }
        public System.DateTime SASLDT { get; set; }
        public System.DateTime SACUTOFF { get; set; }
        public string SADVID { get; set; }
        public string SACITY { get; set; }
        public string SAWCTY { get; set; }
        public string SAST { get; set; }
        public string SAWST { get; set; }
        public decimal SATYPE { get; set; }
        public string SACOMM { get; set; }
        public string SAFLG1 { get; set; }
        public string SAPPOV { get; set; }
        public string SATAX1 { get; set; }
        public string SATAX2 { get; set; }
        public string SATAX3 { get; set; }
        public string SATAX4 { get; set; }
        public string SATAX5 { get; set; }
        public string SATXOV { get; set; }
        public string SATRCT { get; set; }
        public string SATRLR { get; set; }
        public string SAPNMB { get; set; }
        public string SASHOP { get; set; }
        public string SADOCK { get; set; }
        public string SAOFFC { get; set; }
        public string SAMISC { get; set; }
        public string SATYP8 { get; set; }
        public string SATYP9 { get; set; }
        public string SACSTX { get; set; }
        public string SACTTX { get; set; }
        public string SATYP10 { get; set; }
        public string SATYP11 { get; set; }
        public string SATYP12 { get; set; }
        public string SATYP13 { get; set; }
        public string SATYP14 { get; set; }
        public string SATYP15 { get; set; }
        public string SATMISL { get; set; }
        public string SATMISL2 { get; set; }
        public string SATMISL3 { get; set; }
        public string SATMISL4 { get; set; }
        public decimal SABYRF { get; set; }
        public decimal SAMBRF { get; set; }
        public string SATBRF { get; set; }
        public decimal SAREGF { get; set; }
        public decimal SAINV_ { get; set; }
        public decimal SATRCA { get; set; }
        public decimal SATRLA { get; set; }
        public decimal SAPNMA { get; set; }
        public decimal SASHPA { get; set; }
        public decimal SADCKA { get; set; }
        public decimal SAOFFA { get; set; }
        public decimal SAMSCA { get; set; }
        public decimal SATP8A { get; set; }
        public decimal SATP9A { get; set; }
        public decimal SAREG_ { get; set; }
        public decimal SAARDT { get; set; }
        public decimal SAARTM { get; set; }
        public string SAINVCMT { get; set; }
        public string SATXFLSV { get; set; }
        public string SAUSER { get; set; }
        /// <summary>
        /// SADSTP, SATSTP, SACRTD and SACRTT are decimals, unlike the DateTime and TimeSpan pairs
        /// of the TR group, so they can't be added together the same way without converting them
        /// first.
        /// </summary>
        public decimal SADSTP { get; set; }
        public decimal SATSTP { get; set; }
        public decimal SACRTD { get; set; }
        public decimal SACRTT { get; set; }
        public decimal SANEXTSALE { get; set; }
        public decimal SAPRVYRSAL { get; set; }
    }
    /// <summary>
    /// Coordinate record keyed by an int CUSTOMERID with two latitude and longitude pairs,
    /// G-prefixed and B-prefixed, each beside its own string status. The coordinates are
    /// non-nullable decimals, so an unset pair reads as 0 and 0, which is also a real position;
    /// check the status strings rather than the numbers to see whether a pair was filled.
    /// </summary>
    public class VGEOCODE
    {
        public int CUSTOMERID { get; set; }
        public string GSTATUS { get; set; }
        public string LOCTYPE { get; set; }
        public decimal GLATITUDE { get; set; }
        public decimal GLONGITUDE { get; set; }
        public decimal BLATITUDE { get; set; }
        public decimal BLONGITUDE { get; set; }
        public string BSTATUS { get; set; }
        public string BCONFIDENCE { get; set; }
        public string BMATCHCODE { get; set; }
        public string BCALCMETHOD { get; set; }
        /// <summary>
        /// CUP-prefixed strings hold the address lines, city, state, postal code and country text
        /// as separate fields.
        /// </summary>
        public string CUPAD1 { get; set; }
        public string CUPAD2 { get; set; }
        public string CUPCTY { get; set; }
        public string CUPSTA { get; set; }
        public string CUPZIP { get; set; }
        public string CUPCNY { get; set; }
    }
    /// <summary>
    /// Four-field summary row with a string key and description, an int count and a decimal average
    /// price.
    /// </summary>
    public class ViewSearch
    {
        public string key { get; set; }
        public string description { get; set; }
        public int count { get; set; }
        public decimal avgprice { get; set; }
    }
    /// <summary>
    /// Same four names as ViewSearch, but key and description are decimal here. Copying into
    /// ViewSearch needs a string conversion; decimal keeps its scale, so 12.50m becomes "12.50",
    /// not "12.5", and 12m becomes "12" under the current culture.
    /// </summary>
    public class ViewSearchTemp
    {
        public decimal key { get; set; }
        public decimal description { get; set; }
        public int count { get; set; }
        public decimal avgprice { get; set; }
    }
    /// <summary>
    /// Per-category totals as pairs of an int count and a decimal sold amount for tractors,
    /// trailers, P-numbers and others. SALE_NUMBER, CONSIGNOR_COUNT, TOTAL_UNITS_SOLD and
    /// TOTAL_SOLD are nullable, and the totals are stored values, not computed from the category
    /// pairs.
    /// </summary>
    public class VREPACTIVITY
    {
        public string SALES_REP { get; set; }
        public Nullable<decimal> SALE_NUMBER { get; set; }
        public System.DateTime SALE_DATE { get; set; }
        public Nullable<int> CONSIGNOR_COUNT { get; set; }
        public int TRACTOR_COUNT { get; set; }
        public decimal TRACTOR_SOLD { get; set; }
        public int TRAILER_COUNT { get; set; }
        public decimal TRAILER_SOLD { get; set; }
        public int PNUMBER_COUNT { get; set; }
        public decimal PNUMBER_SOLD { get; set; }
        public int OTHER_COUNT { get; set; }
        public decimal OTHER_SOLD { get; set; }
        /// <summary>
        /// Arithmetic with a null int? yields null, so TOTAL_UNITS_SOLD + 5 is null when unset; use
        /// GetValueOrDefault() to treat it as 0.
        /// </summary>
        public Nullable<int> TOTAL_UNITS_SOLD { get; set; }
        public Nullable<decimal> TOTAL_SOLD { get; set; }
        public decimal TOTAL_COMMISSION { get; set; }
    }
    /// <summary>
    /// Same shape as VREPACTIVITY without SALE_DATE, the OTHER pair and TOTAL_COMMISSION, but
    /// SALE_NUMBER and CONSIGNOR_COUNT are non-nullable here. Casting a null decimal? or int? from
    /// VREPACTIVITY into them throws InvalidOperationException, so supply a default when copying.
    /// </summary>
    public class VREPLOWQ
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
        public Nullable<int> TOTAL_UNITS_SOLD { get; set; }
        public Nullable<decimal> TOTAL_SOLD { get; set; }
    }
    /// <summary>
    /// Pairs two int ids with field descriptors and print prefix and suffix text, plus an original
    /// and a final spec value. Both values are strings, so comparing them is textual: "10" and
    /// "10.0" count as different.
    /// </summary>
    public class VSPECCHG
    {
        public int EQUIPMENTID { get; set; }
        public int EQUIPMENTFIELDID { get; set; }
        public Nullable<int> CLASSID { get; set; }
        public string FIELDNAME { get; set; }
        public string FIELDNAMES { get; set; }
        /// <summary>
        /// Nullable, so sorting by it must decide where rows with no value go.
        /// </summary>
        public Nullable<int> PRINTORDBY { get; set; }
        public string MAJORSPEC { get; set; }
        public string CHANGECARD { get; set; }
        public string PRINTPREFIX { get; set; }
        public string PRINTSUFFIX { get; set; }
        public string ORIGINALSPECVALUE { get; set; }
        public string FINALSPECVALUE { get; set; }
        /// <summary>
        /// Non-nullable int; reads 0 when unset.
        /// </summary>
        public int CHILDFLDID { get; set; }
    }
    /// <summary>
    /// Spec values laid out as one string column each, except MILEAGE, which is a non-nullable
    /// decimal, and CLASSID, which is a nullable int.
    /// </summary>
    public class VSPECCOLUMN
    {
        public int EQUIPMENTID { get; set; }
        public Nullable<int> CLASSID { get; set; }
        public string ENGINE { get; set; }
        public string TRANSMISSION { get; set; }
        public string SLEEPER { get; set; }
        public string SUSPENSION { get; set; }
        public string LENGTH_FEET { get; set; }
        public decimal MILEAGE { get; set; }
        public string DOORS { get; set; }
        public string MAKE { get; set; }
        public string MODEL { get; set; }
        public string TRANSPORTATION { get; set; }
        public string MISC_SPEC { get; set; }
    }
    /// <summary>
    /// Numeric ids, counts and quotes here are decimal, while WBPTVGEQ uses int for similar names.
    /// An explicit (int) cast from decimal truncates toward zero, so 12.7m becomes 12, and throws
    /// OverflowException when the value is outside the int range.
    /// </summary>
    public class WBP0010EQ
    {
        public string STATUS { get; set; }
        public string DIVISION { get; set; }
        public decimal SALENBR { get; set; }
        /// <summary>
        /// SALEDATE is a DateTime, while SALENBR beside it is a decimal.
        /// </summary>
        public System.DateTime SALEDATE { get; set; }
        public string SALECITY { get; set; }
        public string SALESTATE { get; set; }
        public decimal CSGNNBR { get; set; }
        public decimal CSGNCNTNBR { get; set; }
        public string CSGNCMPY { get; set; }
        public string CSGNCNTC { get; set; }
        public decimal SBCSGNNBR { get; set; }
        public decimal BYRNBR { get; set; }
        public decimal BYRCNTNBR { get; set; }
        public string BYRCMPY { get; set; }
        public string BYRCNTC { get; set; }
        public decimal SEQNBR { get; set; }
        public decimal EQUIPTYPE { get; set; }
        public string EQTYPDSC { get; set; }
        public string CLASS { get; set; }
        public string CLASSDSC { get; set; }
        public string SUBTYPECD { get; set; }
        public string SUBTYPDSC { get; set; }
        public string SALESCD { get; set; }
        public decimal YEAR { get; set; }
        public string MAKECODE { get; set; }
        public string MAKEDSC { get; set; }
        public string MODEL { get; set; }
        /// <summary>
        /// LOWQUOTE, HIQUOTE and PRICE are decimals, so fractional amounts are kept as given.
        /// </summary>
        public decimal LOWQUOTE { get; set; }
        public decimal HIQUOTE { get; set; }
        public decimal PRICE { get; set; }
        public string SERLNBR { get; set; }
        public decimal LOTNBR { get; set; }
        public string LOTNBREXT { get; set; }
        public string UNITNBR { get; set; }
        public string SUSPENSION { get; set; }
        public decimal CONDITION { get; set; }
        public string INVTCODE { get; set; }
        public string ENGINEMAKE { get; set; }
        public string ENGINE { get; set; }
        public string HORSEPWR { get; set; }
        public string TRANSM { get; set; }
        public string SLEEPER { get; set; }
        /// <summary>
        /// MILES is a decimal and ACTUALMIL a string; the class doesn't relate them.
        /// </summary>
        public decimal MILES { get; set; }
        public string ACTUALMIL { get; set; }
        public string KITCODE { get; set; }
        public decimal LENGTHFT { get; set; }
        public decimal WIDTHIN { get; set; }
        public decimal HEIGHTFT { get; set; }
        public string EQPDESC { get; set; }
    }
    /// <summary>
    /// Five string fields, no numeric or date values.
    /// </summary>
    public class WBP0010SP
    {
        public string STATUS { get; set; }
        public string SUSPCLASS { get; set; }
        public string SUSPCODE { get; set; }
        public string AIRSPRING { get; set; }
        public string SUSPDESCR { get; set; }
    }
    /// <summary>
    /// TRNSPEED is the only numeric field; the rest are strings.
    /// </summary>
    public class WBP0010TS
    {
        public string STATUS { get; set; }
        public string TRNDESC { get; set; }
        public string TRNCODE { get; set; }
        public decimal TRNSPEED { get; set; }
    }
    /// <summary>
    /// Holds one string value and nothing else.
    /// </summary>
    public class WBP0020
    {
        public string SQLSTMT { get; set; }
    }
    /// <summary>
    /// EQUIPMENTID is int while SALENBR, SEQNBR, EQUIPTYPE and LOTNBR are decimal; LOTEXT is a
    /// separate string beside LOTNBR.
    /// </summary>
    public class WBP0030
    {
        public string STATUS { get; set; }
        public decimal SALENBR { get; set; }
        public int EQUIPMENTID { get; set; }
        public decimal SEQNBR { get; set; }
        public decimal EQUIPTYPE { get; set; }
        public string EQTYPDSC { get; set; }
        public decimal LOTNBR { get; set; }
        public string LOTEXT { get; set; }
        public string SHORTDSC { get; set; }
        public string EQPDESC { get; set; }
        public string IMAGE { get; set; }
        public string EQNOTES { get; set; }
        public string WEBCHGS { get; set; }
    }
    /// <summary>
    /// The sale number appears twice in different types: SALENBR as decimal and TMISALNBR as
    /// string; the class doesn't keep them in step.
    /// </summary>
    public class WBP0040
    {
        public string SELCODE { get; set; }
        public decimal SALENBR { get; set; }
        public string TMISALNBR { get; set; }
        public System.DateTime SALEDATE { get; set; }
        public string URL { get; set; }
    }
    /// <summary>
    /// Amounts such as LOWQ, HIQU, STARTBID, COST, RPLPRICE, RSVPRICE, COMMISSION and BUYNOWAMT are
    /// decimals. AUTOCALC, SALESTAX, NOTAXOUTST and FEATURED are strings, not bools, so their
    /// meaning depends on the text stored.
    /// </summary>
    public class WBP0050
    {
        public decimal SEQNBR { get; set; }
        public decimal LOTNBR { get; set; }
        public string LOTEXT { get; set; }
        public string PARCELID { get; set; }
        public string LOTCATEGORY { get; set; }
        public string LOTNAME { get; set; }
        public string LOTDESCR { get; set; }
        public string WARRANTY { get; set; }
        public string IMAGE { get; set; }
        public decimal LOWQ { get; set; }
        public decimal HIQU { get; set; }
        public decimal STARTBID { get; set; }
        public decimal COST { get; set; }
        public decimal RPLPRICE { get; set; }
        public decimal RSVPRICE { get; set; }
        public string AUTOCALC { get; set; }
        public string CONSIGNOR { get; set; }
        public decimal COMMISSION { get; set; }
        public decimal BUYNOWAMT { get; set; }
        public string SALESTAX { get; set; }
        public string NOTAXOUTST { get; set; }
        public string FEATURED { get; set; }
        public decimal QUANTITY { get; set; }
        /// <summary>
        /// A stored value; nothing in this class computes it from QUANTITY or any price.
        /// </summary>
        public decimal QTYXMONEY { get; set; }
        public decimal EQYEAR { get; set; }
        public string MAKE { get; set; }
        public string EQMODEL { get; set; }
    }
    /// <summary>
    /// Sale and equipment record using int for ids, sequence, year, quotes, odometer and trailer
    /// sizes, with only SALEPRICE as decimal. CONDITION is a string here but a decimal in
    /// WBP0010EQ.
    /// </summary>
    public class WBPTVGEQ
    {
        public int EQUIPID { get; set; }
        public string STATUS { get; set; }
        public int SALENUMBER { get; set; }
        public string SALECITY { get; set; }
        public string SALEST { get; set; }
        public System.DateTime SALEDATE { get; set; }
        public int SEQNBR { get; set; }
        public int EQTYPEID { get; set; }
        public string EQTYPE { get; set; }
        public string EQCLASSCD { get; set; }
        public string EQCLASS { get; set; }
        public string EQSUBCLSCD { get; set; }
        public string EQSUBCLASS { get; set; }
        public int YEAR { get; set; }
        public string MAKECODE { get; set; }
        public string MAKE { get; set; }
        public string MODEL { get; set; }
        /// <summary>
        /// Int quotes can't hold fractions; casting 1500.75m to int stores 1500.
        /// </summary>
        public int LOWQUOTE { get; set; }
        public int HIGHQUOTE { get; set; }
        public decimal SALEPRICE { get; set; }
        public string INVENTORY { get; set; }
        public int CSGNNBR { get; set; }
        public int CSGNCNTC { get; set; }
        public int SUBCSGN { get; set; }
        public int BUYERNBR { get; set; }
        public int BUYERCNTC { get; set; }
        public string SALESPSN { get; set; }
        public string CONDITION { get; set; }
        /// <summary>
        /// ODOMETER is int, while WBP0010EQ.MILES is decimal; a decimal mileage must be cast, with
        /// truncation, to fit here.
        /// </summary>
        public int ODOMETER { get; set; }
        public string KITCODE { get; set; }
        public string ENGINEDESC { get; set; }
        public string ENGINEHP { get; set; }
        public string SERIALNBR { get; set; }
        public string CSGNCOMP { get; set; }
        public string CSGNNAME { get; set; }
        public string UNITNBR { get; set; }
        public string BUYERCOMP { get; set; }
        public string BUYERNAME { get; set; }
        public int LOTNBR { get; set; }
        public string EQUIPDESC { get; set; }
        public string ENGINEMAKE { get; set; }
        public string SLEEPER { get; set; }
        public string SLEEPERSZ { get; set; }
        public int TRLRLENGTH { get; set; }
        public int TRLRWIDTH { get; set; }
        public string TRLRSUSP { get; set; }
        public string TRANSCODE { get; set; }
    }
    /// <summary>
    /// Ties an int EQUIPMENTID to two string fields and two non-nullable DateTimes; an unset
    /// CREATEDATE or UPDATEDATE reads as DateTime.MinValue, so it sorts before every real date.
    /// </summary>
    public class WEBSPECCHG
    {
        public int EQUIPMENTID { get; set; }
        public string TANDMWEB { get; set; }
        public string TMILIVEWEB { get; set; }
        public System.DateTime CREATEDATE { get; set; }
        public System.DateTime UPDATEDATE { get; set; }
    }

}
