using System.ComponentModel.DataAnnotations;

namespace Common.CustomerClasses
{
    public class Customer
    {
        public int CustomerID { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string PostCode { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public bool ActivePoints { get; set; }
        public double Points { get; set; }
        public double CreditAmount { get; set; }
        /// <summary>
        /// Starts as an empty list, so it is never null unless set to null.
        /// </summary>
        public List<int> ScheduleID { get; set; } = new List<int>();
    }

    /// <summary>
    /// Validated through ValidatorBase, and only Paid carries a rule.
    /// </summary>
    public class CustomerPaid : Common.ValidatorClass.ValidatorBase
    {
        public int CustomerID { get; set; }
        public int PaymentID { get; set; }
        public int UserID { get; set; }
        public double Total { get; set; }
        public double Balance { get; set; }
        /// <summary>
        /// Rejects zero and negatives. The range is inclusive, so 0.01 is the smallest amount
        /// accepted.
        /// </summary>
        [Range(0.01, double.MaxValue, ErrorMessage = "Enter the amount paid")]
        public double Paid { get; set; }
    }
}
