// Stand-in for SQL Server's System.Data.SqlClient.SqlDataAdapter: fills a DataTable from a command run on MariaDB.
using System.Data.Common;

namespace System.Data.SqlClient
{
    public sealed class SqlDataAdapter : DbDataAdapter
    {
        public SqlDataAdapter(SqlCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }
    }
}
