/*
 * Holds mud program data for one interval: top, bottom, mixed volume, products and additional
 * costs, and consumption rate. The Get methods derive total cost, length drilled and cost per
 * depth or volume, each returned boxed as an object. LengthDrilled, TotalCost and the per-unit
 * costs are read-only attributes that are read through the "s" properties.
 */
using Kernel;
using Kernel.Data;
namespace DataModel
{
	[RealisationOf("SpecificProgramData")]
    public class SpecificProgramData : DMObjectEx
	{
        #region Constructor
        public SpecificProgramData(DMObjectList aList)
        : base(aList)
        {
        }
        #endregion

        #region Calculation
        public object GetTotalCost()
        {
            // The two costs are added: 1200 + 300 gives 1500.
            return sProductsCost + sAdditionalCost;
        }

        public object GetLengthDrilled()
        {
            // Top is subtracted from bottom, so 2500 - 1800 gives 700. A top below the bottom
            // gives a negative length.
            return sBottom - sTop;
        }

        public object GetMudCostPerDepth()
        {
            // The bounds check on LengthDrilled, using 0.0 with LessAndEqual, runs before the
            // division. The divisor is the stored LengthDrilled attribute, not GetLengthDrilled:
            // products cost 1400 over 700 gives 2.
            ObjectValueOutOfBoundsException.Check(this, "LengthDrilled", 0.0, null, BoundsRules.LessAndEqual);
            return sProductsCost / sLength;
        }
        public object GetMudCostPerVolume()
        {
            // The same guard-then-divide order applies to MixedVolume: products cost 1400 over a
            // mixed volume of 350 gives 4.
            ObjectValueOutOfBoundsException.Check(this, "MixedVolume", 0.0, null, BoundsRules.LessAndEqual);
            return sProductsCost / sMixedVolume;
        }
        #endregion

        #region Attributes
        public double sTop
        {
            get { return (double)GetDouble("Top", true); }
            set { SetValue("Top", value); }
        }
        public double sBottom
        {
            get { return (double)GetDouble("Bottom", true); }
            set { SetValue("Bottom", value); }
        }
        public double sLength
        {
            // There is no setter because LengthDrilled is derived; the cost-per-depth calculation
            // divides by it.
            get { return (double)GetDouble("LengthDrilled", true); }
        }
        public double sMixedVolume
        {
            get { return (double)GetDouble("MixedVolume", true); }
            set { SetValue("MixedVolume", value); }
        }
        public double sProductsCost
        {
            get { return (double)GetDouble("ProductsCost", true); }
            set { SetValue("ProductsCost", value); }
        }
        public double sAdditionalCost
        {
            get { return (double)GetDouble("AdditionalCost", true); }
            set { SetValue("AdditionalCost", value); }
        }
        public double sTotalCost
        {
            get { return (double)GetDouble("TotalCost", true); }
        }
        public double sConsumptionRate
        {
            get { return (double)GetDouble("ConsumptionRate", true); }
            set { SetValue("ConsumptionRate", value); }
        }
        public double sMudCostPerDepth
        {
            get { return (double)GetDouble("MudCostPerDepth", true); }
        }
        public double sMudCostPerVolume
        {
            get { return (double)GetDouble("MudCostPerVolume", true); }
        }
        #endregion

        #region Links and childs
        public DMObjectList MudSpecs
        {
            // The mud specifications are held as the children of the "SPD_MudSpecs" relationship.
            get { return Childs("SPD_MudSpecs"); }
        }
        #endregion
	}
}
