// Stand-in for IBM's DB2 for i data provider (IBM.Data.DB2.iSeries, not available here): only the
// data adapter this site uses. It hands the query and connection string on to System.Data.SQLite.

using System.Data.Common;
using System.Data.SQLite;

namespace IBM.Data.DB2.iSeries
{
    // SQLiteDataAdapter is sealed, so this adapter carries a SQLite select command instead;
    // DbDataAdapter.Fill opens and closes its connection.
    public class iDB2DataAdapter : DbDataAdapter
    {
        public iDB2DataAdapter(string selectCommandText, string connectionString)
        {
            SelectCommand = new SQLiteCommand(selectCommandText, new SQLiteConnection(connectionString));
        }
    }
}
