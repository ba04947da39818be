/*
 * Holds one bit-size record and its diameter, and gets the full set of bit sizes from the
 * "DM_BitSizes" collection of a DataManager. ToString shows the diameter.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
namespace DataModel
{
    [RealisationOf("BitSize")]
    public class BitSize: DMObjectEx
	{
        public double Diameter
        {
            get { return (double)GetDouble("Diameter", false); }
            set { SetValue("Diameter", value); }
        }
        /// <summary>
        /// This reads and writes the same "Diameter" attribute as Diameter, but the true flag
        /// selects the source form of the value. The business rules compare against this form.
        /// </summary>
        public double sDiameter
        {
            get { return (double)GetDouble("Diameter",true); }
            set { SetValue("Diameter", value, true); }
        }
        public static DMObjectList Objects(DataManager dm)
        {
            return dm.GetObjects("DM_BitSizes");
        }
        public override string ToString()
        {
            return GetAsString("Diameter");
        }
        #region Constructor
        public BitSize(DMObjectList aList)
        : base(aList)
        {
        }
        #endregion
	}
}
