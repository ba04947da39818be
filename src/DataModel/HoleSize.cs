using Kernel;
using Kernel.Data;
using Kernel.Description;
namespace DataModel
{
    /// <summary>
    /// Hole size catalogue entry; the diameter is in the hole size domain (mm in source units).
    /// </summary>
    [RealisationOf("HoleSize")]
    public class HoleSize : DMObjectEx
    {
        public double Diameter
        {
            get { return (double)GetDouble("Diameter", false); }
            set { SetValue("Diameter", value); }
        }
        public double sDiameter
        {
            get { return (double)GetDouble("Diameter", true); }
            set { SetValue("Diameter", value, true); }
        }
        public override string ToString()
        {
            return GetAsString("Diameter");
        }
        #region Constructor
        public HoleSize(DMObjectList aList)
        : base(aList)
        {
        }
        #endregion
    }
}
