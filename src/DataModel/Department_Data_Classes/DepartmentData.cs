/*
 * Reads and writes departments through the sp_Department stored procedure, and connects department
 * list and form views to those operations. DepartmentData picks the operation with a Mode value (1
 * insert, 2 update, 3 list, 4 delete) and opens a fresh connection for each call.
 * DepartmentDataEvents is built with either a list view or a form view and subscribes only to that
 * view's events. List events open the add/edit dialog or confirm a delete, and the form's save
 * event inserts or updates the shared DepartmentClass.
 */
using Common.DepartmentClasses;
using DataModel.Background_Form_Classes;
using DataModel.DialogBoxes_Classes;
using IRepository.DepartmentRepisotoryClasses;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dapper;
using DataModel.DB_Connection_Helper_Classes;

namespace DataModel.Department_Data_Classes
{
    public class DepartmentData : IRepisotoryDepartment
    {
        public async Task<IEnumerable<DepartmentClass>> GetAllDepartment()
        {
            // A newly created SqlConnection starts Closed, so this check always opens it; the
            // using block closes it again when the query finishes.
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                {
                    db.Open();
                }
                return (await db.QueryAsync<DepartmentClass>("sp_Department", new { Mode = 3, ID = 0 }, commandType: CommandType.StoredProcedure)).ToList();
            }
        }

        public async Task<int> Insert(DepartmentClass _Dep)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                {
                    db.Open();
                }

                DynamicParameters P = new DynamicParameters();
                // The output @ID is declared first and read back after the call, so Insert returns
                // the ID the procedure writes rather than a row count.
                P.Add("@ID", dbType: DbType.Int32, direction: ParameterDirection.Output);
                P.AddDynamicParams(new {Mode=1,Dep = _Dep.Department,ShowInReport = _Dep.ShowInReport,AgeRes=_Dep.AgeRes });
                await db.ExecuteAsync("sp_Department", P, commandType: CommandType.StoredProcedure);

                return P.Get<int>("@ID");
            }
        }

        public async Task<int> Update(DepartmentClass _Dep)
        {
            using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
            {
                if (db.State == ConnectionState.Closed)
                {
                    db.Open();
                }
                // Returns what ExecuteAsync reports, which is the number of rows affected, not an
                // ID.
                return await db.ExecuteAsync("sp_Department", new
                {
                    Mode = 2,
                    ID = _Dep.ID,
                    Dep = _Dep.Department,
                    ShowInReport = _Dep.ShowInReport,
                    AgeRes = _Dep.AgeRes
                }, commandType: CommandType.StoredProcedure);
            }
        }

        public async Task<int> Delete(DepartmentClass _Dep)
        {
                using (IDbConnection db = new SqlConnection(SqlCon.ReadCon()))
                {
                    if (db.State == ConnectionState.Closed)
                    {
                        db.Open();
                    }
                    // The anonymous member taken from _Dep.ID is sent under the name ID.
                    return await db.ExecuteAsync("sp_Department", new { Mode = 4, _Dep.ID }, commandType: CommandType.StoredProcedure);
                }
        }
    }

    /// <summary>
    /// Each instance serves one view: only the field matching the constructor used is set. Call the
    /// matching Remove method, RemoveEvents for the list or RemoveFormEvents for the form; the
    /// other one would dereference a null view.
    /// </summary>
    public class DepartmentDataEvents
    {
        IRepisotoryDepartmentList _view;
        IRepisotoryDepartment _RepDepartment;
        IRepisotoryDepartmentForm _ViewForm;

        /// <summary>
        /// Shared with the dialog and the delete and save handlers. Whatever the caller puts here
        /// before raising an event is what gets shown, deleted or saved.
        /// </summary>
        public DepartmentClass _Dep { get; set; }
        /// <summary>
        /// Set to true only after a valid department has been written; nothing in this class resets
        /// it.
        /// </summary>
        public Boolean SendClose { get; set; }

        public DepartmentDataEvents(IRepisotoryDepartmentList view,DepartmentClass _Dep)
        {
            _view = view;
            this._Dep = _Dep; 
            WireUpViewEvents();
        }

        public DepartmentDataEvents(IRepisotoryDepartmentForm _ViewForm,DepartmentClass _Dep)
        {
            this._ViewForm = _ViewForm;
            this._Dep = _Dep;
            WireUpViewFormEvents();
        }

        private void WireUpViewFormEvents()
        {
            _ViewForm.SaveDepartmentEvent += _view_SaveDepartment;

            
        }
        private void WireUpViewEvents()
        {
            _view.DeleteDepartmentEvent += _view_ListDeleteDepartment;
            _view.AddDepartmentEvent += _view_ListAddDepartment;
            _view.EditDepartmentEvent += _view_ListEditDepartment;
        }
        public void RemoveFormEvents()
        {
            _ViewForm.SaveDepartmentEvent -= _view_SaveDepartment;
        }
        public void RemoveEvents()
        {
            _view.DeleteDepartmentEvent -= _view_ListDeleteDepartment;
            _view.AddDepartmentEvent -= _view_ListAddDepartment;
            _view.EditDepartmentEvent -= _view_ListEditDepartment;
        }

        /// <summary>
        /// Add and edit open the same dialog with the same _Dep, so the two differ only in what the
        /// caller placed in _Dep beforehand.
        /// </summary>
        private void _view_ListAddDepartment(object sender, EventArgs e)
        {
            Form formBackground = new Form();
            try
            {
                using (Form_AddDepartment frm = new Form_AddDepartment())
                {
                    frm._Department = _Dep;
                    formBackground = BackgroundFormData.Background(frm);
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Disposes the backdrop returned by BackgroundFormData.Background, or the initial
                // placeholder form if that call threw before assigning.
                formBackground.Dispose();
            }
        }

        private void _view_ListEditDepartment(object sender, EventArgs e)
        {
            Form formBackground = new Form();
            try
            {
                using (Form_AddDepartment frm = new Form_AddDepartment())
                {
                    frm._Department = _Dep;
                    formBackground = BackgroundFormData.Background(frm);
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                formBackground.Dispose();
            }
        }
        private async void _view_ListDeleteDepartment(object sender, EventArgs e)
        {
            Form formBackground = new Form();
            try
            {
                using(Form_YesNo frm=new Form_YesNo())
                {
                    frm.lblMessage = "Are you sure, you want to Delete?";
                    formBackground = BackgroundFormData.Background(frm);
                    frm.ShowDialog();
                    // The delete runs only when the Yes/No dialog sets YesNO to true; any other
                    // answer leaves the database untouched.
                    if(frm.YesNO==true)
                    {
                        _RepDepartment = new DepartmentData();
                        await _RepDepartment.Delete(_Dep);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message,"Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                formBackground.Dispose();
            }
        }
        /// <summary>
        /// An ID above zero means an existing row, which is updated; zero or less is inserted, so a
        /// new department with ID 0 goes to Insert. If IsValid is false, nothing is written and
        /// SendClose keeps its earlier value.
        /// </summary>
        private async void _view_SaveDepartment(object sender, EventArgs e)
        {
            try
            {
                if (_Dep.IsValid)
                {
                    _RepDepartment = new DepartmentData();
                    if (_Dep.ID > 0)
                    {
                        await _RepDepartment.Update(_Dep);
                    }
                    else
                    {
                        await _RepDepartment.Insert(_Dep);
                    }
                    // This is an async void handler, so it can return to the raiser at the await
                    // before this line runs; code that reads SendClose right after raising the
                    // event may still see the earlier value.
                    SendClose = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
    }
}
