using System.ComponentModel.DataAnnotations;

namespace Common.SupplierClasses
{
    public class SupplierClass : Common.ValidatorClass.ValidatorBase
    {
        public int SupplierID { get; set; }
        public string SupplierCode { get; set; }
        public string Type { get; set; }
        public string Term { get; set; }
        public string Address { get; set; }
        public string PhoneNo { get; set; }
        public string MobileNo { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public bool IsActive { get; set; }
        public double CreditAmount { get; set; }
        [Required(ErrorMessage = "Enter the supplier name")]
        public string SupplierName { get; set; }
    }
}
