using Dapper;

namespace Common
{
    /// <summary>
    /// A cash-to-manager entry of a sale, and the parameter bag SqlOperation sends.
    /// </summary>
    public class ParametersClass
    {
        public int ManagerID { get; set; }
        public int UserID { get; set; }
        public double CashAmount { get; set; }
        public string TillName { get; set; }
        public int OrderID { get; set; }

        /// <summary>
        /// One parameter per property that holds a value (not null and not its type's default).
        /// </summary>
        public DynamicParameters GetFilledParameters()
        {
            DynamicParameters P = new DynamicParameters();
            foreach (var property in GetType().GetProperties())
            {
                object value = property.GetValue(this);
                if (value == null)
                    continue;
                if (property.PropertyType.IsValueType && value.Equals(Activator.CreateInstance(property.PropertyType)))
                    continue;
                P.Add("@" + property.Name, value);
            }
            return P;
        }
    }
}
