namespace Common.Container_Classes
{
    /// <summary>
    /// A container by ID with its weight. Status is a plain flag with no rule attached here.
    /// </summary>
    public class Container
    {
        public int ID { get; set; }
        public double Weight { get; set; }
        public bool Status { get; set; }
    }
}
