/*
 * Gathers the values shown for one item into a flat row with no navigation properties. The row
 * covers current status and assignment, sale and queue, class and type, make, year, model and
 * serial, and customer numbers. It also has prices, TR codes and flags, commission, subtype and a
 * photo count.
 */
using System;

namespace EvviLin.Models
{
    public class EQUIPMENTVIEW
    {
        public int STATUSID { get; set; }
        public string STATUS { get; set; }
        public int ASSIGNEDUSERID { get; set; }
        public int ENTEREDBYUSERID { get; set; }
        public System.DateTime ACTIVITYDATE { get; set; }
        /// <summary>
        /// STATUSDATE is a string kept beside the DateTime ACTIVITYDATE. This class does not derive
        /// one from the other.
        /// </summary>
        public string STATUSDATE { get; set; }
        public Nullable<System.DateTime> DUEDATE { get; set; }
        public Nullable<decimal> SASAL_ { get; set; }
        public Nullable<System.DateTime> SASLDT { get; set; }
        public string SACITY { get; set; }
        public string SAST { get; set; }
        public Nullable<int> QUEUEID { get; set; }
        /// <summary>
        /// CLASSID is a required int here but TYPEID is nullable, while EQUIPMENTLIST makes both
        /// nullable.
        /// </summary>
        public int CLASSID { get; set; }
        public string CLASS { get; set; }
        public string CLDESC { get; set; }
        public Nullable<int> TYPEID { get; set; }
        public decimal TYPE { get; set; }
        public string TYDESC { get; set; }
        public int EQUIPMENTID { get; set; }
        public string TRDPST { get; set; }
        public string TRMAKE { get; set; }
        public decimal TRYEAR { get; set; }
        public string TRMODL { get; set; }
        public string TRDVID { get; set; }
        public string TRSERL { get; set; }
        public decimal TRCSGN { get; set; }
        public decimal TRCNTC { get; set; }
        public decimal TRCRDN { get; set; }
        public decimal TRCRDC { get; set; }
        public decimal TRBYR_ { get; set; }
        public decimal TRBCNT { get; set; }
        public string TRSLSM { get; set; }
        public decimal TRLOT_ { get; set; }
        public decimal TRSEQ_ { get; set; }
        public string TRSTAT { get; set; }
        public string TRSRCH { get; set; }
        public string TRCUNT { get; set; }
        public string CONSIGNORNAME { get; set; }
        public decimal TRPRCE { get; set; }
        public decimal TRODMT { get; set; }
        public string TREDMSG { get; set; }
        public string TREDFLG { get; set; }
        public string COMMISSION { get; set; }
        public string SUBTYPE { get; set; }
        /// <summary>
        /// PHOTOS is an int count that reads 0 when unset.
        /// </summary>
        public int PHOTOS { get; set; }
        public decimal TRODMTW { get; set; }
        public string TREXF2 { get; set; }
    }
}
