/*
 * Wraps one hole section record and derives its length and cylinder volume from stored Top,
 * Bottom, Length and Diameter fields. The volume is enlarged by the owner's open-hole washout only
 * for open-hole sections. GetSection scans a list for the section containing a given depth.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using CalcLibrary.Hydraulic;

namespace DataModel
{
    [RealisationOf("HoleSection")]
    public class HoleSection : DMObject
    {
        public HoleSection(DMObjectList aList) :
            base(aList)
        { ; }

        public Object GetLength()
        {
            // Top 500 and bottom 1200 give 700.
            return sBottom-sTop;
        }
        public Object GetName()
        {
            return GetLabel("HSType");
        }
        public Object GetVolume()
        {
            // Diameter is divided by 1000 before being passed to the cylinder formula along with
            // the stored Length, not the computed one.
            double res = CalcLibrary.Volume.Cilinder(sDiameter / 1000, sLength);

            // A 10 percent washout turns a volume of 50 into 55; other section types, and owners
            // without the washout interface, keep the plain volume.
            if (sHSType == (byte)HSType.HoleSection && Owner is IOpenHoleWashoutSource)
                res += res * (Owner as IOpenHoleWashoutSource).OpenHoleWashout/100d;

            return res;
        }

        /// <summary>
        /// These getters take .Value on the nullable read, so an unset field throws instead of
        /// giving a default.
        /// </summary>
        public double sTop
        {
            get { return GetDouble("Top", true).Value; }
        }
        public double sBottom
        {
            get { return GetDouble("Bottom", true).Value; }
        }
        public double sLength
        {
            get { return GetDouble("Length", true).Value; }
        }
        public double sVolume
        {
            get { return GetDouble("Volume", true).Value; }
        }
        public double sDiameter
        {
            get { return GetDouble("Diameter", true).Value; }
        }
        public byte sHSType
        {
            get { return GetByte("HSType", true).Value; }
        }

        /// <summary>
        /// Expects the list ordered downward: the loop stops at the first section whose bottom is
        /// at or below the depth. A depth in a gap between sections, or past every bottom, returns
        /// null. All values are rounded to 4 decimals, so a depth on a shared boundary matches the
        /// earlier section in the list.
        /// </summary>
        public static HoleSection GetSection(DMObjectList aList, double aDepth)
        {
            foreach (HoleSection dmHoleSection in aList)
            {

                if (Math.Round(aDepth, 4) <= Math.Round(dmHoleSection.sBottom, 4) && Math.Round(aDepth, 4) >= Math.Round(dmHoleSection.sTop, 4))
                    return dmHoleSection;

                if (Math.Round(aDepth, 4) <= Math.Round(dmHoleSection.sBottom, 4))
                    break;
            }

            return null;
        }
    }
}
