using Kernel;
using Kernel.Data;
namespace DataModel
{
    /// <summary>
    /// Rock of a lithology interval.
    /// </summary>
    [RealisationOf("Rock")]
    public class Rock : DMObject
    {
        public Rock(DMObjectList aList) : base(aList) { }
    }

    /// <summary>
    /// Geological age of a lithology interval.
    /// </summary>
    [RealisationOf("RockAge")]
    public class RockAge : DMObject
    {
        public RockAge(DMObjectList aList) : base(aList) { }
    }

    /// <summary>
    /// Bit type of a bit model.
    /// </summary>
    [RealisationOf("BitType")]
    public class BitType : DMObject
    {
        public BitType(DMObjectList aList) : base(aList) { }
    }

    /// <summary>
    /// Kill sheet of a checkpoint.
    /// </summary>
    [RealisationOf("Killsheet")]
    public class Killsheet : DMObject
    {
        public Killsheet(DMObjectList aList) : base(aList) { }
    }

    /// <summary>
    /// Employee of an organization; the job role is the link Employee_JobRole.
    /// </summary>
    [RealisationOf("Employee")]
    public class Employee : DMObject
    {
        public string FullName
        {
            get { return GetAsString("FullName"); }
            set { SetValue("FullName", value); }
        }
        public override string ToString()
        {
            return FullName;
        }
        public Employee(DMObjectList aList) : base(aList) { }
    }
}
