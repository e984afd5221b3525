/*
 * Holds geocoding results for one customer as a G coordinate pair and a B coordinate pair. Each
 * pair has a status, and the B pair also has confidence, match code and calculation method
 * strings.
 */
namespace EvviLin.Models
{
    public class GEOCODE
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
    }
}
