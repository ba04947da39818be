using Kernel;
using Kernel.Data;

namespace DataModel
{
    /// <summary>
    /// Hole cleaning results of an annular section, filled by the hole cleaning calculator.
    /// </summary>
    [RealisationOf("HCData")]
    public class HCData : DMObject
    {
        public HCData(DMObjectList aList)
            : base(aList)
        {
        }

        public double? sEffMudWeight
        {
            get { return GetDouble("EffMudWeight", true); }
            set { SetValue("EffMudWeight", value, true); }
        }

        public double? sSlipVelocity
        {
            get { return GetDouble("SlipVelocity", true); }
            set { SetValue("SlipVelocity", value, true); }
        }

        public double? sTransportEff
        {
            get { return GetDouble("TransportEff", true); }
            set { SetValue("TransportEff", value, true); }
        }

        public double? sCuttVolume
        {
            get { return GetDouble("CuttVolume", true); }
            set { SetValue("CuttVolume", value, true); }
        }

        public double? sMWWithCuttings
        {
            get { return GetDouble("MWWithCuttings", true); }
            set { SetValue("MWWithCuttings", value, true); }
        }

        public double? sCCI
        {
            get { return GetDouble("CCI", true); }
            set { SetValue("CCI", value, true); }
        }
    }

    /// <summary>
    /// A section of the surface equipment (standpipe, hose, swivel, kelly) with its inner diameter
    /// and length; its pressure loss is the child SS_PLData.
    /// </summary>
    [RealisationOf("SurfaceSection")]
    public class SurfaceSection : DMObject
    {
        public SurfaceSection(DMObjectList aList)
            : base(aList)
        {
        }

        /// <summary>
        /// Adds a section of the given kind (0 standpipe, 1 hose, 2 swivel, 3 kelly) to the list.
        /// </summary>
        public static void Add(DMCalcObjectList aList, int aIndex, double aDiameter, double aLength)
        {
            SurfaceSection ss = aList.New() as SurfaceSection;
            ss.SetValue("SectionType", (byte)aIndex);
            ss.sDiameter = aDiameter;
            ss.sLength = aLength;
        }

        public double sDiameter
        {
            get { return GetDouble("Diameter", true).Value; }
            set { SetValue("Diameter", value, true); }
        }

        public double sLength
        {
            get { return GetDouble("Length", true).Value; }
            set { SetValue("Length", value, true); }
        }

        /// <summary>
        /// Bore volume; the diameter is in millimetres.
        /// </summary>
        public object GetVolume()
        {
            return CalcLibrary.Volume.Cilinder(sDiameter / 1000, sLength);
        }
    }
}
