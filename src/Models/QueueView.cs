/*
 * Adds nothing to QUEUE and inherits all of its members.
 */
using System.Web;
using iDB2DataAdapter = IBM.Data.DB2.iSeries.iDB2DataAdapter;
using System.Web.Configuration;

namespace EvviLin.Models
{
    public class QueueView : QUEUE
    {
    }
}
