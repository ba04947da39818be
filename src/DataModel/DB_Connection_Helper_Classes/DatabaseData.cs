/*
 * Tests and saves a SQL Server connection for a view that raises Test and Save events. The
 * constructor stores the shared DatabaseClass and subscribes both handlers. Each handler builds a
 * connection string from that object's current fields and opens a probe helper. Test then reports
 * success, while Save stores the string in app settings and the object in a text file. Any
 * exception is shown in a message box instead of being passed on.
 */
using System;
using System.Windows.Forms;
using Common.DatabaseClasses;
using IRepository.DatabaseHelperRepisotoryClasses;
using IRepository.SettingsRepistoryClasses.TextFilesRepisotoryClasses;
using IRepository.SqlHleperRepisotoryClasses;
using DataModel.Settings_Data_Model_Classes.Read_Write_Data_Classes;

namespace DataModel.DB_Connection_Helper_Classes
{
    public class DatabaseData
    {
        IRepisotoryDatabaseHelper _view;
        IRepisotorySqlHelper _Helper;

        IRepisotoryAppSettings _AppSettings;

        IReadWriteRepisotory _TextFiles;
        /// <summary>
        /// The DatabaseClass must be assigned before WireUpViewEvents runs, because that method
        /// gives the view the same instance; if the order were reversed, the view would receive the
        /// property's unset value.
        /// </summary>
        public DatabaseData(IRepisotoryDatabaseHelper view, DatabaseClass _dbClass)
        {
            _view = view;
            this._dbClass = _dbClass;
            WireUpViewEvents();
        }

        private void WireUpViewEvents()
        {
            _view.Test += _view_Test;
            _view.Save += _view_Save;
            _view.dbClass = _dbClass;
        }

        public DatabaseClass _dbClass { get; set; }

        /// <summary>
        /// Builds the connection string exactly as _view_Save does, so a change to the format must
        /// be made in both. Integrated Security is used when Auth is true; when it is false, the
        /// stored user name and password are embedded instead.
        /// </summary>
        private void _view_Test(object sender, EventArgs e)
        {
            string Connection = string.Empty;
            if (_dbClass.Auth == true)
            {
                Connection = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True;", _dbClass.Server, _dbClass.Database);
            }
            else if (_dbClass.Auth == false)
            {
                Connection = string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3};", _dbClass.Server, _dbClass.Database, _dbClass.UserName, _dbClass.Password);
            }

            try
            {
                _Helper = new Sql_Helper_Data_Classes.SqlHelperData(Connection);
                if (_Helper.IsConnection() == true)
                {
                    MessageBox.Show("Test connection succeeded", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"Message",  MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void _view_Save(object sender, EventArgs e)
        {
            string Connection = string.Empty;
            if (_dbClass.Auth == true)
            {
                Connection = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True;", _dbClass.Server, _dbClass.Database);
            }
            else if (_dbClass.Auth == false)
            {
                Connection = string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3};", _dbClass.Server, _dbClass.Database, _dbClass.UserName, _dbClass.Password);
            }

            try
            {
                _Helper = new Sql_Helper_Data_Classes.SqlHelperData(Connection);
                // Nothing is stored unless IsConnection reports true, so a failed test leaves the
                // saved settings as they were. The string goes under the key "cn", and the
                // DatabaseClass is written separately under "Connection".
                if (_Helper.IsConnection() == true)
                {
                    _AppSettings = new Sql_Helper_Data_Classes.AppSettingData();
                    _AppSettings.SaveConnectionStrinng("cn", Connection);

                    _TextFiles = new Settings_Data_Model_Classes.Read_Write_Data_Classes.ReadWriteData();
                    _TextFiles.Write(_dbClass,"Connection");
                    MessageBox.Show("Your connection string has been sucessfully saved.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // With no inner exception the null-conditional yields null, so the text is just
                // the outer message followed by two spaces.
                MessageBox.Show(ex.Message+ "  " +ex.InnerException?.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


    }
}
