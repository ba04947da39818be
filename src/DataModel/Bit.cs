/*
 * Holds a bit's links to size, model and hole size, its stored depth and size attributes, and
 * calculated values exposed as Get* methods that return object, with null meaning no value.
 * Context is reached upward through the owner chain Bit → BitRun → RigActivity → WellSection or
 * AWD → Rig, and each step yields null when a link is missing. True vertical depths are obtained
 * by asking the well section to convert a measured depth. Nozzle values come from the
 * Bit_BitNozzles child list.
 */
using System;
using Kernel.Data;
using Kernel;

namespace DataModel
{
    [RealisationOf("Bit")]
    public class Bit : DMObjectEx
    {
        public Bit(DMObjectList aList)
            : base(aList)
        {
        }

        /// <summary>
        /// Takes the diameter of the linked BitSize, or null when no size is linked; GetHS does the
        /// same for the HoleSize link.
        /// </summary>
        public object GetBS()
        {
            return (BitSize == null) ? null : (double?)BitSize.sDiameter;
        }

        public object GetHS()
        {
            return (HoleSize == null) ? null : (double?)HoleSize.sDiameter;
        }

        /// <summary>
        /// Sums each nozzle's TFA over the child nozzle list, read with the same flag true as the
        /// s-prefixed properties.
        /// </summary>
        public object GetTFA()
        {
            return BitNozzles.SumDouble("TFA", true);
        }

        public DMObjectList BitNozzles { get { return Childs("Bit_BitNozzles"); } }

        public object GetTVDIn()
        {
            // Read as a nullable value with flag true, so an unset MDIn returns null here instead
            // of throwing as sMDIn would.
            double? V = GetDouble("MDIn", true);
            if (V != null)
            {
                // The well section relation of the rig activity must be set before WellSection is
                // used for the conversion below.
                ObjectRSNotSpecifiedException.Check(RigActivity, "RigActivity_WellSection");
                // A depth of zero or less has no TVD: MDIn 1500 gives WellSection.GetTVD(1500,
                // true), while MDIn 0 gives null.
                return V.Value > 0 ? (double?)WellSection.GetTVD(V.Value, true) : null;
            }
            
            return null;
        }

        public object GetTVDOut()
        {
            double? V = sMDOut;
            if (V != null)
            {
                ObjectRSNotSpecifiedException.Check(RigActivity, "RigActivity_WellSection");
                return V.Value > 0 ? (double?)WellSection.GetTVD(V.Value, true) : null;
            }
            
            return null;
        }

        public BitSize BitSize 
        { 
            get { return GetLink("Bit_BitSize").Object as BitSize; }
            set { GetLink("Bit_BitSize").Object = value; }
        }

        public BitModel BitModel 
        { 
            get { return GetLink("Bit_BitModel").Object as BitModel; }
            set { GetLink("Bit_BitModel").Object = value; }
        }

        public HoleSize HoleSize
        {
            get { return GetLink("Bit_HoleSize").Object as HoleSize; }
            set { GetLink("Bit_HoleSize").Object = value; }
        }

        public Rig Rig 
        { 
            get 
            {
                // Null when the bit has no rig activity or the activity has no AWD.
                return (RigActivity == null || RigActivity.AWD == null) ? null : RigActivity.AWD.Rig;
            } 
        }
        
        /// <summary>
        /// The owner is expected to be a BitRun; any other owner makes this property, and every
        /// property derived from it, null.
        /// </summary>
        public BitRun BitRun { get { return Owner as BitRun; } }

        public RigActivity RigActivity { get { return (BitRun == null) ? null : BitRun.RigActivity; } }

        public WellSection WellSection { get { return (RigActivity == null) ? null : RigActivity.WellSection; } }

        public string BitNo
        {
            get { return GetAsString("BitNo"); }
            set { SetValue("BitNo", value); }
        }

        public string Nozzles { get { return GetAsString("Nozzles"); } }

        public object GetNozzles()
        {
            return BitNozzle.GetStringRepresentation(BitNozzles);
        }

        /// <summary>
        /// The plain properties read attributes with the flag false and the s-prefixed ones below
        /// use true; the nullable ones return null when unset.
        /// </summary>
        public double? BS { get { return GetDouble("BS", false); } }

        public double? HS { get { return GetDouble("HS", false); } }

        public double? TFA { get { return GetDouble("TFA", false); } }

        public double? MDIn { get { return GetDouble("MDIn", false); } }

        public double? MDOut { get { return GetDouble("MDOut", false); } }

        public double? sBS{ get { return GetDouble("BS", true); } }

        public double? sHS { get { return GetDouble("HS", true); } }

        /// <summary>
        /// sTFA and sMDIn use .Value, so reading either throws InvalidOperationException when the
        /// attribute has no value; callers test MDIn first.
        /// </summary>
        public double sTFA { get { return GetDouble("TFA", true).Value; } }

        public double sMDIn { get { return GetDouble("MDIn", true).Value; } }

        public double? sMDOut { get { return GetDouble("MDOut", true); } }

        /// <summary>
        /// Footage is the drilled length MDOut − MDIn, for example 2500 − 1800 = 700, and null if
        /// either depth is missing.
        /// </summary>
        public object GetFootage()
        {
            double? MDOut = sMDOut;
            if (MDOut == null)
                return null;

            double? MDIn = GetDouble("MDIn", true);
            if (MDIn == null)
                return null;

            return sMDOut.Value - MDIn.Value;
        }
    }
}
