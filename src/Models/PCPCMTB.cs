namespace EvviLin.Models
{
    /// <summary>
    /// Commission code; active codes have an empty status.
    /// </summary>
    public class PCPCMTB
    {
        public string PCCMMC { get; set; }
        public string PCSTAT { get; set; }
    }
}
