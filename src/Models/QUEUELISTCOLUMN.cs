/*
 * Holds a single column name as text.
 */
namespace EvviLin.Models
{
    public partial class QUEUELISTCOLUMN
    {
        public string COLUMN_NAME { get; set; }
    }
}
