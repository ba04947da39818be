using System.ComponentModel.DataAnnotations;

namespace Common.DepartmentClasses
{
    public class DepartmentClass : Common.ValidatorClass.ValidatorBase
    {
        public int ID { get; set; }
        public bool ShowInReport { get; set; }
        public bool AgeRes { get; set; }
        /// <summary>
        /// Required rejects null, empty and whitespace-only text by default.
        /// </summary>
        [Required(ErrorMessage = "Enter the department")]
        public string Department { get; set; }
    }
}
