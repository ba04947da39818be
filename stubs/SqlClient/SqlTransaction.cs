// Stand-in for SQL Server's System.Data.SqlClient.SqlTransaction: a MariaDB transaction through MySqlConnector.
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlTransaction : DbTransaction
    {
        readonly SqlConnection _connection;

        internal MySqlTransaction Inner { get; }

        internal SqlTransaction(SqlConnection connection, MySqlTransaction inner)
        {
            _connection = connection;
            Inner = inner;
        }

        /// <summary>
        /// Still gives the connection after Commit; SqlTransaction gives null.
        /// </summary>
        protected override DbConnection DbConnection => _connection;

        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;

        public override void Commit()
        {
            Inner.Commit();
            _connection.CurrentTransaction = null;
        }

        public override void Rollback()
        {
            Inner.Rollback();
            _connection.CurrentTransaction = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
                if (_connection.CurrentTransaction == this)
                    _connection.CurrentTransaction = null;
            }
            base.Dispose(disposing);
        }
    }
}
