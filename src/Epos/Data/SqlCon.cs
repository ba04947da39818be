using System.Configuration;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;

namespace Data.DB_Connection_Helper_Classes
{
    /// <summary>
    /// The connection string every data class opens. DatabaseData saves it as the connection
    /// string cn of the program's config file and as the settings file Connection; the config
    /// entry wins, then the file, whose default (server ".", NewRetailDer, sa) ReadWriteData writes
    /// the first time.
    /// </summary>
    public static class SqlCon
    {
        public static string ReadCon()
        {
            ConnectionStringSettings cn = ConfigurationManager.ConnectionStrings["cn"];
            if (cn != null && !string.IsNullOrEmpty(cn.ConnectionString))
            {
                return cn.ConnectionString;
            }

            var _db = new ReadWriteData().ReadDatabase("Connection");
            // Built the same way DatabaseData builds the string it saves.
            if (_db.Auth)
            {
                return string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True;", _db.Server, _db.Database);
            }
            return string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3};", _db.Server, _db.Database, _db.UserName, _db.Password);
        }
    }
}
