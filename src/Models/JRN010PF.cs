/*
 * Holds one row of seven strings: a file and its library, a code, and an object's library, name,
 * member and type.
 */
namespace EvviLin.Models
{
    public class JRN010PF
    {
        public string JRIFILELIB { get; set; }
        public string JRIFILE { get; set; }
        public string JRICODE { get; set; }
        public string JRIOBJLIB { get; set; }
        public string JRIOBJNAM { get; set; }
        public string JRIOBJMBR { get; set; }
        public string JRIOBJTYP { get; set; }
    }
}
