// Stand-in for SQL Server's System.Data.SqlClient.SqlCommand: runs SQL text and stored procedures on MariaDB through MySqlConnector.
using System.Data;
using System.Data.Common;
using System.Linq;
using MySqlConnector;

namespace System.Data.SqlClient
{
    /// <summary>
    /// A stored-procedure call binds its parameters by name, case-insensitively as SQL Server
    /// does, and passes the ones the caller leaves out as NULL (MariaDB procedure parameters have
    /// no defaults). Server errors come out as SqlException.
    /// </summary>
    public sealed class SqlCommand : DbCommand
    {
        /// <summary>
        /// Parameters gives MySqlConnector's collection, not a SqlParameterCollection as SqlCommand
        /// does, so callers get MySqlParameter objects.
        /// </summary>
        readonly MySqlCommand _inner = new MySqlCommand();
        SqlConnection _connection;
        SqlTransaction _transaction;

        public SqlCommand()
        {
        }

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public override string CommandText
        {
            get { return _inner.CommandText; }
            set { _inner.CommandText = value; }
        }

        public override int CommandTimeout
        {
            get { return _inner.CommandTimeout; }
            set { _inner.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return _inner.CommandType; }
            set { _inner.CommandType = value; }
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return _inner.UpdatedRowSource; }
            set { _inner.UpdatedRowSource = value; }
        }

        public new SqlConnection Connection
        {
            get { return _connection; }
            set
            {
                _connection = value;
                _inner.Connection = value?.Inner;
            }
        }

        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (SqlConnection)value; }
        }

        public new SqlTransaction Transaction
        {
            get { return _transaction; }
            set
            {
                _transaction = value;
                _inner.Transaction = value?.Inner;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get { return Transaction; }
            set { Transaction = (SqlTransaction)value; }
        }

        public new MySqlParameterCollection Parameters => _inner.Parameters;

        protected override DbParameterCollection DbParameterCollection => _inner.Parameters;

        protected override DbParameter CreateDbParameter() => new MySqlParameter();

        public override void Cancel() => _inner.Cancel();

        /// <summary>
        /// Does nothing here, unlike SqlCommand, which can prepare a text command on the server.
        /// </summary>
        public override void Prepare()
        {
        }

        public override int ExecuteNonQuery()
        {
            BindProcedureParameters();
            try
            {
                return _inner.ExecuteNonQuery();
            }
            catch (MySqlException ex)
            {
                throw new SqlException(ex);
            }
        }

        public override object ExecuteScalar()
        {
            BindProcedureParameters();
            try
            {
                return _inner.ExecuteScalar();
            }
            catch (MySqlException ex)
            {
                throw new SqlException(ex);
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            BindProcedureParameters();
            try
            {
                return _inner.ExecuteReader(behavior);
            }
            catch (MySqlException ex)
            {
                throw new SqlException(ex);
            }
        }

        /// <summary>
        /// Gives each parameter the exact name the procedure declares and adds a NULL for each
        /// declared one the caller left out. A name the procedure doesn't declare is refused, as
        /// SQL Server refuses it.
        /// </summary>
        void BindProcedureParameters()
        {
            if (CommandType != CommandType.StoredProcedure || _connection == null)
                return;
            string procedure = CommandText.Replace("[", "").Replace("]", "");
            if (procedure.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase))
                procedure = procedure.Substring(4);
            // CommandText is rewritten in place, so after execution it reads without brackets or
            // "dbo.", unlike SqlCommand, which keeps the text as set.
            CommandText = procedure;

            var declared = _connection.ProcedureParameters(procedure);
            foreach (MySqlParameter parameter in _inner.Parameters)
            {
                string name = parameter.ParameterName.TrimStart('@', '?');
                var match = declared.FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
                if (match.Name == null)
                    throw new SqlException(string.Format("@{0} is not a parameter for procedure {1}.", name, procedure));
                parameter.ParameterName = match.Name;
                // MariaDB takes an OUT parameter only through a variable, which MySqlConnector
                // uses for parameters marked as output.
                if (match.IsOutput && parameter.Direction == ParameterDirection.Input)
                    parameter.Direction = ParameterDirection.InputOutput;
            }
            foreach (var declaredParameter in declared)
            {
                if (!_inner.Parameters.Contains(declaredParameter.Name))
                    _inner.Parameters.AddWithValue(declaredParameter.Name, DBNull.Value);
            }
        }
    }

    public static class SqlParameterCollectionExtensions
    {
        /// <summary>
        /// cmd.Parameters.Add("@name", SqlDbType.X): a parameter of the matching MariaDB type.
        /// </summary>
        public static MySqlParameter Add(this MySqlParameterCollection parameters, string parameterName, SqlDbType sqlDbType)
        {
            var parameter = new MySqlParameter { ParameterName = parameterName };
            // Any other SqlDbType keeps MySqlConnector's default type here, unlike
            // SqlParameterCollection.Add, which sets whatever type it is given.
            switch (sqlDbType)
            {
                case SqlDbType.Int:
                    parameter.MySqlDbType = MySqlDbType.Int32;
                    break;
                case SqlDbType.Bit:
                    parameter.MySqlDbType = MySqlDbType.Bool;
                    break;
                case SqlDbType.Date:
                    parameter.MySqlDbType = MySqlDbType.Date;
                    break;
                case SqlDbType.NVarChar:
                    parameter.MySqlDbType = MySqlDbType.VarChar;
                    break;
            }
            parameters.Add(parameter);
            return parameter;
        }
    }
}
