// Stand-in for SQL Server's System.Data.SqlClient.SqlConnection: SQL Server can't be had here, so this hands on to a local MariaDB through MySqlConnector.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace System.Data.SqlClient
{
    /// <summary>
    /// Takes the SQL Server connection string the program keeps (Data Source, Initial Catalog,
    /// User ID, Password) and opens the same database on MariaDB.
    /// </summary>
    public class SqlConnection : DbConnection
    {
        // Declared parameters of each stored procedure (name, and whether it is OUT or INOUT), per
        // database, read once from information_schema.parameters.
        static readonly ConcurrentDictionary<string, List<(string Name, bool IsOutput)>> _procParameters =
            new ConcurrentDictionary<string, List<(string Name, bool IsOutput)>>(StringComparer.OrdinalIgnoreCase);

        string _connectionString = string.Empty;

        internal MySqlConnection Inner { get; } = new MySqlConnection();

        internal SqlTransaction CurrentTransaction { get; set; }

        public SqlConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                _connectionString = value ?? string.Empty;
                Inner.ConnectionString = ToMariaDb(_connectionString);
            }
        }

        public override string Database => Inner.Database;

        public override string DataSource => Inner.DataSource;

        public override string ServerVersion => Inner.ServerVersion;

        public override ConnectionState State => Inner.State;

        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);

        public override void Open()
        {
            try
            {
                Inner.Open();
            }
            catch (MySqlException ex)
            {
                throw new SqlException(ex);
            }
        }

        public override void Close() => Inner.Close();

        public new SqlTransaction BeginTransaction() => BeginTransaction(IsolationLevel.Unspecified);

        public new SqlTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            CurrentTransaction = new SqlTransaction(this, Inner.BeginTransaction(isolationLevel));
            return CurrentTransaction;
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => BeginTransaction(isolationLevel);

        public new SqlCommand CreateCommand() => new SqlCommand { Connection = this };

        protected override DbCommand CreateDbCommand() => CreateCommand();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The parameters a stored procedure declares, in order; empty when it has none.
        /// </summary>
        internal List<(string Name, bool IsOutput)> ProcedureParameters(string procedure)
        {
            return _procParameters.GetOrAdd(Inner.Database + "." + procedure, key =>
            {
                var names = new List<(string Name, bool IsOutput)>();
                using (var cmd = new MySqlCommand(
                    "SELECT PARAMETER_NAME, PARAMETER_MODE FROM information_schema.parameters WHERE SPECIFIC_SCHEMA = DATABASE() " +
                    "AND SPECIFIC_NAME = @name AND ROUTINE_TYPE = 'PROCEDURE' AND PARAMETER_NAME IS NOT NULL ORDER BY ORDINAL_POSITION",
                    Inner, CurrentTransaction?.Inner))
                {
                    cmd.Parameters.AddWithValue("@name", procedure);
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                            names.Add((reader.GetString(0), reader.GetString(1) != "IN"));
                    }
                }
                return names;
            });
        }

        /// <summary>
        /// "Data Source=.;Initial Catalog=X;User ID=u;Password=p" becomes
        /// "Server=localhost;Database=X;User ID=u;Password=p". A named instance ("host\SQLEXPRESS")
        /// is dropped and "host,port" gives the port. Windows authentication signs in as the
        /// current system user, which MariaDB knows by the local socket.
        /// </summary>
        static string ToMariaDb(string connectionString)
        {
            var source = new DbConnectionStringBuilder { ConnectionString = connectionString };
            var target = new MySqlConnectionStringBuilder();
            bool integrated = false;
            // Only these five keys are carried over, so settings such as Connect Timeout, Encrypt
            // or Pooling have no effect here, unlike SqlConnection.
            foreach (string key in source.Keys)
            {
                string value = Convert.ToString(source[key]);
                switch (key.Replace(" ", "").ToLowerInvariant())
                {
                    case "datasource":
                        string host = value.StartsWith("tcp:", StringComparison.OrdinalIgnoreCase) ? value.Substring(4) : value;
                        int comma = host.IndexOf(',');
                        if (comma >= 0)
                        {
                            target.Port = uint.Parse(host.Substring(comma + 1).Trim());
                            host = host.Substring(0, comma);
                        }
                        int slash = host.IndexOf('\\');
                        if (slash >= 0)
                            host = host.Substring(0, slash);
                        if (host == "." || host == "" || host.Equals("(local)", StringComparison.OrdinalIgnoreCase))
                            host = "localhost";
                        target.Server = host;
                        break;
                    case "initialcatalog":
                        target.Database = value;
                        break;
                    case "userid":
                        target.UserID = value;
                        break;
                    case "password":
                        target.Password = value;
                        break;
                    case "integratedsecurity":
                        // Only "true" turns it on here, while SqlConnection also accepts "yes" and
                        // "sspi".
                        integrated = value.Equals("true", StringComparison.OrdinalIgnoreCase);
                        break;
                }
            }
            if (integrated)
            {
                target.UserID = Environment.UserName;
                if (target.Server == "localhost")
                {
                    target.Server = "/run/mysqld/mysqld.sock";
                    target.ConnectionProtocol = MySqlConnectionProtocol.UnixSocket;
                }
            }
            return target.ConnectionString;
        }
    }
}
