/*
 * Holds four sale columns; SADATE is a decimal, not a DateTime.
 */
using System.Web;

namespace EvviLin.Models
{
    public class SaleView
    {
        public decimal SASAL_ { get; set; }
        public decimal SADATE { get; set; }
        public string SACITY { get; set; }
        public string SAST { get; set; }
    }
}
