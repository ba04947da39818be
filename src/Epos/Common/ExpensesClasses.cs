using System.ComponentModel.DataAnnotations;

namespace Common.ExpensesClasses
{
    public class SetupExpense : Common.ValidatorClass.ValidatorBase
    {
        public int ExpenseID { get; set; }
        /// <summary>
        /// Rejects null, empty and whitespace-only names.
        /// </summary>
        [Required(ErrorMessage = "Enter the expense name")]
        public string ExpenseName { get; set; }
    }

    public class ExpenseDetails : Common.ValidatorClass.ValidatorBase
    {
        public int ExpenseDetailID { get; set; }
        public int ExpenseID { get; set; }
        public int UserID { get; set; }
        [Required(ErrorMessage = "Enter the reason")]
        public string Reason { get; set; }
        /// <summary>
        /// Has no validation attribute, so zero and negative amounts pass.
        /// </summary>
        public double Amount { get; set; }
    }
}
