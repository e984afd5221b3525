/*
 * Holds one record of TR-prefixed fields as plain auto-properties, the largest of these record
 * classes, mixing text, decimals, DateTime dates and TimeSpan times. Most fields are strings or
 * decimals. Every DateTime and TimeSpan is non-nullable, so a record that was never filled reads
 * DateTime.MinValue and TimeSpan.Zero there and 0 in its decimals. Several groups share a stem and
 * differ only in a suffix, as noted beside each group below.
 */
using System;

namespace EvviLin.Models
{
    public partial class PCPTRAN
    {
        public string TRSTAT { get; set; }
        /// <summary>
        /// TRSEQ_ and TRSAL_ are decimals whose stems match CTSEQ_ and CTSAL_ in PCPCRTR; TRSLDT
        /// below is the record's first DateTime.
        /// </summary>
        public decimal TRSEQ_ { get; set; }
        public string TRCLAS { get; set; }
        public string TRMAKE { get; set; }
        public decimal TRYEAR { get; set; }
        public string TRMODL { get; set; }
        public string TRDVID { get; set; }
        public decimal TRSAL_ { get; set; }
        public DateTime TRSLDT { get; set; }
        public string TRSRCH { get; set; }
        /// <summary>
        /// TRCSGN and TRCNTC match CTCSGN and CTCNTC in PCPCRTR by stem and decimal type.
        /// </summary>
        public decimal TRCSGN { get; set; }
        public decimal TRCNTC { get; set; }
        public decimal TRSCSN { get; set; }
        public decimal TRBYR_ { get; set; }
        public decimal TRBCNT { get; set; }
        public decimal TRBID_ { get; set; }
        public decimal TRINV_ { get; set; }
        public decimal TRTYPE { get; set; }
        public decimal TRLOT_ { get; set; }
        public string TRLOTA { get; set; }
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
        /// <summary>
        /// TRODMT, TRPRCE, TRCAMT and TRADVA are decimals interleaved with the text codes TRCOMC
        /// and TRADVC.
        /// </summary>
        public decimal TRODMT { get; set; }
        public decimal TRPRCE { get; set; }
        public string TRCOMC { get; set; }
        public decimal TRCAMT { get; set; }
        public string TRADVC { get; set; }
        public decimal TRADVA { get; set; }
        /// <summary>
        /// TRS001 through TRS035 form a numbered run of thirty-five string fields; the run resumes
        /// further down at TRS062 through TRS071.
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
        /// <summary>
        /// Six text fields, TRENGT through TRSLPR, sit between the numbered string run and the
        /// decimals that start at TRWHLB.
        /// </summary>
        public string TRENGT { get; set; }
        public string TRTRNT { get; set; }
        public string TRWCLR { get; set; }
        public string TRDMPV { get; set; }
        public string TRAUTO { get; set; }
        public string TRSLPR { get; set; }
        public decimal TRWHLB { get; set; }
        public decimal TRFLTK { get; set; }
        public decimal TRCABS { get; set; }
        /// <summary>
        /// TREWTY and TRTWTY are strings, each followed by a decimal with the same stem, TREWTM and
        /// TRTWTM.
        /// </summary>
        public string TREWTY { get; set; }
        public decimal TREWTM { get; set; }
        public string TRTWTY { get; set; }
        public decimal TRTWTM { get; set; }
        /// <summary>
        /// TRLTHF and TRLTHI begin several decimal pairs that differ only by a closing F or I, or
        /// FT or IN: TRMDKF and TRMDKI, TRTDKF and TRTDKI, TRRDKF and TRRDKI, TRHGHF and TRHGHI,
        /// TRWLFT and TRWLIN, TRBXFT and TRBXIN, TREXFT and TREXIN.
        /// </summary>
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
        /// TRCMP_ is text, while TRCMP1 through TRCMP5 are five numbered decimals.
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
        /// <summary>
        /// Ten more strings continue the numbered series that begins at TRS001.
        /// </summary>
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
        /// TRIDAT is a DateTime, while TRCTDT above is held as a string.
        /// </summary>
        public DateTime TRIDAT { get; set; }
        public string TREQLC { get; set; }
        public decimal TRFRCD { get; set; }
        public decimal TRORDL { get; set; }
        public decimal TRFMKT { get; set; }
        public decimal TRNETA { get; set; }
        /// <summary>
        /// TRADV is a string separate from TRADVC and TRADVA above.
        /// </summary>
        public string TRADV { get; set; }
        public string TRINCC { get; set; }
        /// <summary>
        /// TRSERL2 shares its stem with TRSERL above, and both are strings. The TREXA, TREXN and
        /// TREXF pairs are text, decimal and text in turn.
        /// </summary>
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
        /// <summary>
        /// TRCRDD is text, while TRCRDN and TRCRDC are decimals.
        /// </summary>
        public string TRCRDD { get; set; }
        public decimal TRCRDN { get; set; }
        public decimal TRCRDC { get; set; }
        public string TRUPPGM { get; set; }
        /// <summary>
        /// The record ends with TRUSER and two TimeSpan and DateTime pairs, TRCRTT with TRCRTD and
        /// TRTSTP with TRDSTP, the same kinds of closing fields as PCPCRDT and PCPCRTR.
        /// </summary>
        public string TRUSER { get; set; }
        public TimeSpan TRCRTT { get; set; }
        public DateTime TRCRTD { get; set; }
        public TimeSpan TRTSTP { get; set; }
        public DateTime TRDSTP { get; set; }
    }
}
