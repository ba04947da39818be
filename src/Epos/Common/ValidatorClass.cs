using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Common.ValidatorClass
{
    /// <summary>
    /// Base of the editable entities: their data-annotation rules decide IsValid, and an
    /// ErrorProvider bound to the entity shows each property's message.
    /// </summary>
    public abstract class ValidatorBase : IDataErrorInfo
    {
        public bool IsValid
        {
            get { return Validator.TryValidateObject(this, new ValidationContext(this), null, true); }
        }

        public string Error
        {
            get
            {
                var results = new List<ValidationResult>();
                Validator.TryValidateObject(this, new ValidationContext(this), results, true);
                return string.Join(Environment.NewLine, results.Select(r => r.ErrorMessage));
            }
        }

        public string this[string columnName]
        {
            get
            {
                var property = GetType().GetProperty(columnName);
                if (property == null)
                    return string.Empty;
                var results = new List<ValidationResult>();
                Validator.TryValidateProperty(property.GetValue(this), new ValidationContext(this) { MemberName = columnName }, results);
                return string.Join(Environment.NewLine, results.Select(r => r.ErrorMessage));
            }
        }
    }
}
