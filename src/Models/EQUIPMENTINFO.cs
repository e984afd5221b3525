/*
 * Flattens one equipment item with its sale details and two blocks of name, address and phone
 * values into a single row of scalar properties, with no navigation properties. The sale number,
 * sale date and the EH and CR values are nullable, so an item can lack them. The TR amount,
 * quantities, type and lot are required decimals. Status, activity date and a user's first and
 * last name come last.
 */
using System;

namespace EvviLin.Models
{
    public class EQUIPMENTINFO
    {
        public int EQUIPMENTID { get; set; }
        public decimal TRSEQ_ { get; set; }
        public Nullable<decimal> SASAL_ { get; set; }
        public Nullable<System.DateTime> SASLDT { get; set; }
        public string SACITY { get; set; }
        public string SAST { get; set; }
        public Nullable<decimal> EHCSGN { get; set; }
        public Nullable<decimal> EHDCNT { get; set; }
        public string EHCNTC { get; set; }
        public string EHSRCH { get; set; }
        public string EHADR1 { get; set; }
        public string EHCITY { get; set; }
        public string EHST { get; set; }
        public string EHZIPC { get; set; }
        /// <summary>
        /// Phone numbers are decimals, so leading zeros and formatting characters cannot be kept.
        /// </summary>
        public Nullable<decimal> EHPHON { get; set; }
        public Nullable<decimal> EHOTPH { get; set; }
        public Nullable<decimal> CRCRDT { get; set; }
        public Nullable<decimal> CRCNTC { get; set; }
        public string CRNAME { get; set; }
        public string CRFNAM { get; set; }
        public string CRLNAM { get; set; }
        public string CRMAD1 { get; set; }
        public string CRMCTY { get; set; }
        public string CRMSTA { get; set; }
        public string CRMZIP { get; set; }
        public Nullable<decimal> CRPHN_ { get; set; }
        public decimal TRCAMT { get; set; }
        public string TRSERL { get; set; }
        public string TRTTL_ { get; set; }
        public string TRCUNT { get; set; }
        public decimal TRLOWQ { get; set; }
        public decimal TRHIQU { get; set; }
        public string TRCLAS { get; set; }
        public decimal TRTYPE { get; set; }
        public decimal TRLOT_ { get; set; }
        public string TRNOTES { get; set; }
        public string TRDESCR { get; set; }
        public string PROCESSID { get; set; }
        public string STATUS { get; set; }
        /// <summary>
        /// ACTIVITYDATE is nullable here, while EQPTRAN_STATUS and EQUIPMENTSTATUSHISTORY require
        /// it.
        /// </summary>
        public Nullable<System.DateTime> ACTIVITYDATE { get; set; }
        public string FIRSTNAME { get; set; }
        public string LASTNAME { get; set; }
        public string TRCOMC { get; set; }
        public string TRSTAT { get; set; }
    }
}
