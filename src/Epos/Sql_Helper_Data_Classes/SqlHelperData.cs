/*
 * Checks that a candidate connection string can reach the server, and stores a connection string
 * under a name in the program's config file. SqlHelperData opens one connection and reports
 * whether it opened; AppSettingData adds or replaces the named entry, then saves it and reloads
 * that section.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using IRepository.SqlHleperRepisotoryClasses;

namespace DataModel.Sql_Helper_Data_Classes
{
    /// <summary>
    /// Tests a candidate connection string; a failure throws with the server's message.
    /// </summary>
    public class SqlHelperData : IRepisotorySqlHelper
    {
        private readonly string _Connection;

        public SqlHelperData(string _Connection)
        {
            this._Connection = _Connection;
        }

        public bool IsConnection()
        {
            // The using closes the test connection as soon as the check returns.
            using (SqlConnection db = new SqlConnection(_Connection))
            {
                db.Open();
                return db.State == ConnectionState.Open;
            }
        }
    }

    /// <summary>
    /// Writes a connection string into the program's config file, where SqlCon reads it.
    /// </summary>
    public class AppSettingData : IRepisotoryAppSettings
    {
        public void SaveConnectionStrinng(string _Name, string _Connection)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            ConnectionStringSettings cn = config.ConnectionStrings.ConnectionStrings[_Name];
            // A new name is added. An existing name is updated in place, so a name never appears
            // twice.
            if (cn == null)
            {
                config.ConnectionStrings.ConnectionStrings.Add(new ConnectionStringSettings(_Name, _Connection));
            }
            else
            {
                cn.ConnectionString = _Connection;
            }
            config.Save(ConfigurationSaveMode.Modified);
            // Without this refresh, ConfigurationManager keeps serving its cached copy, so the new
            // string would only be seen after a restart.
            ConfigurationManager.RefreshSection("connectionStrings");
        }
    }
}
