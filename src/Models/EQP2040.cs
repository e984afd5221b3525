/*
 * Flat row class for the EvreVia context's EQP2040 set, with one auto-property per column and no
 * logic. Text columns are strings and numeric ones are decimal, except the int CUSTOMERID. Date
 * and time columns are non-nullable DateTime and TimeSpan. A new instance therefore starts with
 * null text, zero numbers, DateTime.MinValue dates and TimeSpan.Zero times.
 */
namespace EvviLin.Models
{
    using System;
    
    public class EQP2040
    {
        public string CUSTFG { get; set; }
        /// <summary>
        /// This is the only int property; like the decimals it cannot be null, so an unset value
        /// reads as 0.
        /// </summary>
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
        /// <summary>
        /// These five columns are decimal, so a value read into them keeps no leading zeros, spaces
        /// or separators.
        /// </summary>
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
        /// This is a non-nullable DateTime: materializing a row whose column is NULL throws, and a
        /// value left unset is written back as DateTime.MinValue.
        /// </summary>
        public System.DateTime CUBDAT { get; set; }
        public System.DateTime CUADAT { get; set; }
        public string CUCHLD { get; set; }
        public string CUSNAM { get; set; }
        public string CUHOBB { get; set; }
        public System.DateTime CULSAD { get; set; }
        public System.DateTime CULSBD { get; set; }
        public System.DateTime CULSSD { get; set; }
        /// <summary>
        /// These are ten decimals in two groups of five with matching stems, one group ending DB
        /// and one ending DS; an unset value is 0, which cannot be told apart from a stored zero.
        /// </summary>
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
        public System.DateTime CUCRSD { get; set; }
        public string CUWUID { get; set; }
        public string CUWUPW { get; set; }
        public decimal CUPRMBD { get; set; }
        public string CUEXF1 { get; set; }
        public string CUEXF2 { get; set; }
        public string CUEXA1 { get; set; }
        public string CUEXA2 { get; set; }
        public string CUREPLCK { get; set; }
        public string CUUSER { get; set; }
        public System.DateTime CUCRTD { get; set; }
        public System.DateTime CUDSTP { get; set; }
        /// <summary>
        /// These TimeSpan columns are kept separate from the DateTime ones; like them they cannot
        /// hold NULL, and they default to TimeSpan.Zero.
        /// </summary>
        public System.TimeSpan CUCRTT { get; set; }
        public System.TimeSpan CUTSTP { get; set; }
    }
}
