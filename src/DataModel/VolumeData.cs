/*
 * Named volume under a Checkpoint owner, converted into pump strokes and flow time from the
 * owner's pump modes and flow rate.
 */
using Kernel;
using Kernel.Description;
using Kernel.Data;
using Kernel.AdditionalForms;
using Kernel.Data.DataModelRealisations;

namespace DataModel
{
	[RealisationOf("VolumeData")]
	public class VolumeData : DMObject
	{
		public VolumeData(DMObjectList aList) : base(aList){}

        public double sVolume
        {
            get { return GetDouble("Volume", true).Value; }
            set { SetValue("Volume", value, true); }
        }

        public string Name
        {
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
        }

        /// <summary>
        /// Divides the volume by vps/1000 and rounds up; for example, volume 10 and vps 20 give 500
        /// strokes. A zero vps returns null.
        /// </summary>
        public object GetStrokes()
        {
            double vps = PumpMode.GetVPS((Owner as Checkpoint).PumpsModes);
            if(vps == 0) return null;
            return System.Math.Ceiling(sVolume / (vps / 1000));
        }

        /// <summary>
        /// Seconds are volume over flow rate times 60, rounded up; a zero rate gives zero time.
        /// </summary>
        public object GetFlowTime()
        {
            if ((Owner as Checkpoint).sFlowRate == 0)
            {
                return System.TimeSpan.Zero;
            }
            return System.TimeSpan.FromSeconds(System.Math.Ceiling(sVolume / (Owner as Checkpoint).sFlowRate * 60));
        }
    }
}
