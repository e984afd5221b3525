/*
 * Holds one MK-prefixed record with an int MAKEID and no behavior. MKCLAS is a string kept beside
 * a nullable int MKCLASSID, and MKSPECID is nullable too, so null there means no value was set.
 * The stamp members MKDSTP, MKTSTP, MKCRTD and MKCRTT are decimal, not DateTime.
 */
namespace EvviLin.Models
{
    public class EQPMAKE
    {
        public int MAKEID { get; set; }
        public string MKSTFG { get; set; }
        public string MKCLAS { get; set; }
        /// <summary>
        /// MKCLAS and MKCLASSID are independent properties; changing one does not update the other.
        /// </summary>
        public int? MKCLASSID { get; set; }
        public string MKCODE { get; set; }
        public string MKDESC { get; set; }
        public int? MKSPECID { get; set; }
        public decimal MKPRSQ { get; set; }
        public decimal MKLTSQ { get; set; }
        public string MKUSER { get; set; }
        public decimal MKDSTP { get; set; }
        public decimal MKTSTP { get; set; }
        public decimal MKCRTD { get; set; }
        public decimal MKCRTT { get; set; }
    }
}
