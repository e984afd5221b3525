/*
 * Holds a decimal type number with four description strings and a seller string, with no key or
 * navigation properties.
 */
namespace EvviLin.Models
{
    public class EQPTYD
    {
        public string TDSTFG { get; set; }
        public decimal TDTYPE { get; set; }
        public string TYDSC1 { get; set; }
        public string TYDSC5 { get; set; }
        public string TYDSC10 { get; set; }
        public string TYDSC25 { get; set; }
        public string TYSELLER { get; set; }
    }
}
