/*
 * Connects Windows Forms views to the expense repository by subscribing to view events and
 * answering them with dialogs and database calls. Each constructor takes one of three view
 * interfaces and wires only that view's events. The other two view fields stay null, so the
 * matching Remove method is the only one that may be called on that instance. Handlers create a
 * new ExpenseData per operation, show SqlException messages in a message box, and set SendPara to
 * true once an action has gone through.
 */
using Common.ExpensesClasses;
using Common.Lists_And_Arrays_Classes;
using Common.ValidatorClass;
using IRepository.ExpenseRepisotoryClasses;
using System.Data.SqlClient;
using DataModel.DialogBoxes_Classes;
using DataModel.Background_Form_Classes;
using System.Windows.Forms;

namespace DataModel.Expense_Data_Classes
{
    public class ExpenseDataEvent
    {
        /// <summary>
        /// Only one of these three view fields is assigned, by the constructor that was used.
        /// </summary>
        private IRepisotorySetupExpenseListEvent _View;
        private IRepisotorySetupExpenseFormEvent _ViewForm;
        private IRepisotoryExpenseDetailEvent _ViewUse;
        private IRepisotoryExpenses _RepExpense;
        public SetupExpense _SetupExpense { get; set; }
        public ExpenseDetails _ExpensDetail { get; set; }
        /// <summary>
        /// Set to true by handlers after a dialog closes or a save or delete runs; nothing in this
        /// class sets it back to false.
        /// </summary>
        public bool SendPara { get; set; }


        /// <summary>
        /// Builds the handler for an expense list view and subscribes its add, edit and delete
        /// events straight away.
        /// </summary>
        public ExpenseDataEvent(IRepisotorySetupExpenseListEvent _View, SetupExpense _SetupExpense)
        {
            this._View = _View;
            this._SetupExpense = _SetupExpense;
            this.WireUpViewEvents();
        }
        public ExpenseDataEvent(IRepisotorySetupExpenseFormEvent _ViewForm, SetupExpense _SetupExpense)
        {
            this._ViewForm = _ViewForm;
            this._SetupExpense = _SetupExpense;
            this.WireUpViewAddEvents();
        }
        public ExpenseDataEvent(IRepisotoryExpenseDetailEvent _ViewUse, ExpenseDetails _ExpensDetail)
        {
            this._ViewUse = _ViewUse;
            this._ExpensDetail = _ExpensDetail;
            this.WireUpViewUseEvents();
        }
        void WireUpViewUseEvents()
        {
            _ViewUse.SaveExpenseDetail += _view_SaveExpenseDetail;
        }
        /// <summary>
        /// Valid only on an instance built with the IRepisotoryExpenseDetailEvent constructor;
        /// otherwise _ViewUse is null and this throws.
        /// </summary>
        public void RemoveViewUseEvents()
        {
            _ViewUse.SaveExpenseDetail -= _view_SaveExpenseDetail;
        }
        void WireUpViewEvents()
        {
            _View.AddExpense += _view_AddExpense;
            _View.EditExpense += _view_EditExpense;
            _View.DeleteExpense += _view_DeleteExpense;
        }
        void WireUpViewAddEvents()
        {
            _ViewForm.SaveExpense += _view_SaveExpense;
        }
        /// <summary>
        /// Valid only on an instance built with the list-view constructor, for the same reason as
        /// RemoveViewUseEvents.
        /// </summary>
        public void RemoveViewEvents()
        {
            _View.AddExpense -= _view_AddExpense;
            _View.EditExpense -= _view_EditExpense;
            _View.DeleteExpense -= _view_DeleteExpense;
        }
        public void RemoveViewAddEvents()
        {
            _ViewForm.SaveExpense -= _view_SaveExpense;
        }
        async void _view_AddExpense(object? sender, EventArgs e)
        {
            // Starts as a placeholder Form so the finally block has something to dispose even if
            // an exception occurs before BackgroundFormData.Background returns.
            Form formBackground = new Form();
            try
            {
                using (var frm = new Form_AddExpense())
                {
                    frm._SetupExpense = this._SetupExpense;
                    await frm.LoadAll();

                    formBackground = BackgroundFormData.Background(frm);
                    frm.ShowDialog();
                    // Set after the dialog closes, whether or not the user saved anything in it.
                    this.SendPara = true;
                }
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                formBackground.Dispose();
            }
        }
        /// <summary>
        /// Identical to _view_AddExpense; the same form opens with the shared _SetupExpense, and
        /// _view_SaveExpense later picks insert or update from its ExpenseID.
        /// </summary>
        async void _view_EditExpense(object? sender, EventArgs e)
        {
            Form formBackground = new Form();
            try
            {
                using (var frm = new Form_AddExpense())
                {
                    frm._SetupExpense = this._SetupExpense;
                    await frm.LoadAll();

                    formBackground = BackgroundFormData.Background(frm);
                    frm.ShowDialog();
                    this.SendPara = true;
                }
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                formBackground.Dispose();
            }
        }
        async void _view_DeleteExpense(object? sender, EventArgs e)
        {
            Form formBackground = new Form();
            try
            {
                using (Form_YesNo frm = new Form_YesNo())
                {
                    frm.lblMessage = "Are you sure, you want to Delete?";
                    formBackground = BackgroundFormData.Background(frm);
                    frm.ShowDialog();
                    // The delete runs only when the confirmation dialog reports yes; otherwise
                    // SendPara is left unchanged.
                    if (frm.YesNO)
                    {
                        this._RepExpense = new ExpenseData();
                        await _RepExpense.Delete(_SetupExpense);
                        this.SendPara = true;
                    }
                }
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                formBackground.Dispose();
            }
        }
        async void _view_SaveExpense(object? sender, EventArgs e)
        {
            try
            {
                // If validation fails nothing is written and SendPara is not set.
                if (_SetupExpense.IsValid)
                {
                    this._RepExpense = new ExpenseData();

                    // A positive key means an existing row: ExpenseID 7 goes to Update, while 0 or
                    // a negative value goes to Insert.
                    if (_SetupExpense.ExpenseID > 0)
                    {
                        await _RepExpense.Update(_SetupExpense);
                    }
                    else
                    {
                        await _RepExpense.Insert(_SetupExpense);
                    }
                    this.SendPara = true;
                }
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        async void _view_SaveExpenseDetail(object? sender, EventArgs e)
        {
            try
            {
                if (_ExpensDetail.IsValid)
                {
                    this._RepExpense = new ExpenseData();

                    // Same rule on ExpenseDetailID: a value above 0 updates that detail row,
                    // anything else inserts a new one.
                    if (_ExpensDetail.ExpenseDetailID > 0)
                    {
                        await _RepExpense.Update(_ExpensDetail);
                    }
                    else
                    {
                        await _RepExpense.Insert(_ExpensDetail);
                    }
                    this.SendPara = true;
                }
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
