/*
 * Pairs a text Key with an integer Count.
 */
using System.Web;

namespace EvviLin.Models
{
    public class SearchCounts
    {
        public string Key { get; set; }
        public int Count { get; set; }
    }
}
