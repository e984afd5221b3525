namespace EvviLin.Models
{
    /// <summary>
    /// Sub-type of an equipment class.
    /// </summary>
    public class EQPSBTY
    {
        public int SUBTYPEID { get; set; }
        public string SBSTFG { get; set; }
        public int SBCLASID { get; set; }
        public string SBDESC { get; set; }
        public string SBDSPL { get; set; }
    }
}
