using Common.ExpensesClasses;

namespace IRepository.ExpenseRepisotoryClasses
{
    /// <summary>
    /// Insert and Update are overloaded on SetupExpense and ExpenseDetails, so the argument type
    /// picks the call; Delete has only the SetupExpense form.
    /// </summary>
    public interface IRepisotoryExpenses
    {
        Task<ExpenseDetails> GetAllD(int _ExpID);
        Task<int> Insert(SetupExpense _SetupExpense);
        Task<int> Update(SetupExpense _SetupExpense);
        Task<int> Delete(SetupExpense _SetupExpense);
        Task<int> Insert(ExpenseDetails _ExpenseDetail);
        Task<int> Update(ExpenseDetails _ExpenseDetail);
    }

    public interface IRepisotorySetupExpenseListEvent
    {
        event EventHandler AddExpense;
        event EventHandler EditExpense;
        event EventHandler DeleteExpense;
    }

    public interface IRepisotorySetupExpenseFormEvent
    {
        event EventHandler SaveExpense;
    }

    public interface IRepisotoryExpenseDetailEvent
    {
        event EventHandler SaveExpenseDetail;
    }
}
