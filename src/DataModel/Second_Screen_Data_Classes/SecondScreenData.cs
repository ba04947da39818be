using Common.SecondScreenSettings;
using System;
using Dapper;
using IRepository.SecondScreenRepisotoryClasses;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Data.DB_Connection_Helper_Classes;

namespace DataModel.Second_Screen_Data_Classes
{
    /// <summary>
    /// Every call goes through the spSecondScreen procedure, and the Type value picks the action: 1
    /// insert, 2 update, 3 list all, 4 delete, 5 fetch one by ID.
    /// </summary>
    public class SecondScreenData : IRepisotorySecondScreen
    {
        public async Task<List<SecondScreen>> GetAll()
        {
            using (IDbConnection db = new System.Data.SqlClient.SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                {
                    db.Open();
                }
                return (await db.QueryAsync<SecondScreen>("spSecondScreen", new { Type = 3 }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }

        /// <summary>
        /// Returns null when no row has this ID.
        /// </summary>
        public async Task<SecondScreen> GetAll(int _ID)
        {
            using (IDbConnection db = new System.Data.SqlClient.SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                {
                    db.Open();
                }
                return await db.QueryFirstOrDefaultAsync<SecondScreen>("spSecondScreen", new { Type = 5, ID = _ID }, commandType: CommandType.StoredProcedure);
            }
        }
        /// <summary>
        /// Only the image and slide text are sent, because the procedure assigns the ID on insert.
        /// </summary>
        public async Task<int> Insert(SecondScreen _sec)
        {
            using (IDbConnection db = new System.Data.SqlClient.SqlConnection(SqlCon.ReadCon()))
            {
                DynamicParameters param = new DynamicParameters();
                param.AddDynamicParams(new { Type = 1, Image = _sec.Imagee, SlideText = _sec.SlideText });

                return await db.ExecuteAsync("spSecondScreen", param, commandType: CommandType.StoredProcedure);
            }
        }

        public async Task<int> Update(SecondScreen _sec)
        {
            using (IDbConnection db = new System.Data.SqlClient.SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                {
                    db.Open();
                }
                return await db.ExecuteAsync("spSecondScreen", new { Type = 2, ID = _sec.ID, Image = _sec.Imagee, SlideText = _sec.SlideText }, commandType: CommandType.StoredProcedure);
            }
        }

        public async Task<int> Delete(SecondScreen _sec)
        {
            using (IDbConnection db = new System.Data.SqlClient.SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                {
                    db.Open();
                }
                return await db.ExecuteAsync("spSecondScreen", new { Type = 4, ID = _sec.ID }, commandType: CommandType.StoredProcedure);
            }
        }



    }

    /// <summary>
    /// Saves the edited record whenever the view raises SaveSecondScreen. Call RemoveEvents when
    /// the view closes so this object stops reacting to it.
    /// </summary>
    public class SecondScreenEventData
    {
        private IRepisotorySecondScreen _RepSecondScreen;
        private IRepisotorySecondScreenList _View;

        public SecondScreen _SecondScreen
        {
            get; set;
        }
        public SecondScreenEventData(IRepisotorySecondScreenList _View, SecondScreen _SecondScreen)
        {
            this._View = _View;
            this._SecondScreen = _SecondScreen;
            WireUpViewEvents();
        }

        private void WireUpViewEvents()
        {
            _View.SaveSecondScreen += _view_Save;
        }
        public void RemoveEvents()
        {
            _View.SaveSecondScreen -= _view_Save;
        }

        public bool Send { get; set; }

        /// <summary>
        /// As an async void handler, any exception not caught here would escape to the UI thread,
        /// so failures are shown in a message box instead.
        /// </summary>
        private async void _view_Save(object sender, EventArgs e)
        {
            try
            {
                // An invalid record is silently skipped, and Send stays as it was.
                if (_SecondScreen.IsValid)
                {
                    _RepSecondScreen = new SecondScreenData();

                    // An ID above zero means the row already exists. Zero or a negative ID is
                    // treated as a new row.
                    if (_SecondScreen.ID > 0)
                    {
                        await _RepSecondScreen.Update(_SecondScreen);
                        // Send is set only after the database call completes, so a failed save
                        // never sets it.
                        Send = true;
                    }
                    else
                    {
                        await _RepSecondScreen.Insert(_SecondScreen);
                        Send = true;
                    }

                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }



        }




    }
}
