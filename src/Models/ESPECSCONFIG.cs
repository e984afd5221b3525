/*
 * Holds one configuration entry as a string key and a string value.
 */
namespace EvviLin.Models
{
    public class ESPECSCONFIG
    {
        public string CONFIGKEY { get; set; }
        public string CONFIGVALUE { get; set; }
    }
}
