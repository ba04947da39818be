namespace Common.FloatClasses
{
    /// <summary>
    /// The float amount held against one user ID. No rule limits the amount.
    /// </summary>
    public class FloatClass
    {
        public int UserID { get; set; }
        public double FloatAmount { get; set; }
    }
}
