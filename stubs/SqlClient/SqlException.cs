// Stand-in for SQL Server's System.Data.SqlClient.SqlException: carries the MariaDB server's error.
using System.Data.Common;
using MySqlConnector;

namespace System.Data.SqlClient
{
    /// <summary>
    /// The error the database server sent back.
    /// </summary>
    public sealed class SqlException : DbException
    {
        internal SqlException(MySqlException inner)
            : base(inner.Message, inner)
        {
        }

        internal SqlException(string message)
            : base(message)
        {
        }
    }
}
