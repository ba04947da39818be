/*
 * Models running a casing as part of a rig activity. It exposes the setting-pipe and casing-string
 * children, a cementing start date, and depth helpers drawn from the owning activity's rig and
 * well section. GetHoleMD scans the activities listed before this one to estimate how deep the
 * hole is at this point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kernel;
using Kernel.Data;
namespace DataModel
{
    [RealisationOf("RunCasing")]
	public class RunCasing : DMObject, ICasingStringOwner
	{
        public object GetName()
        {
            return "Run casing";
        }

        #region Links
        public SettingPipe SettingPipe
        {
            get { return Childs("RunCasing_SettingPipe").First as SettingPipe; }
        }
        public CasingString CasingString
        {
            get { return Childs("RunCasing_CasingString").First as CasingString; }
        }
        public RigActivity RigActivity
        {
            get { return Owner as RigActivity; }
        }
        #endregion
        public string Name
        {
            get { return GetAsString("Name"); }
        }
        public DateTime? CementingStartDate
        {
            // The value is read and written in source form and may be null. BR_RC_CementingDate
            // checks it against the owner's interval.
            get { return (DateTime?)GetValue("CementingStartDate", true); }
            set { SetValue("CementingStartDate", value, true); }
        }
        public bool UsedInWellGeometry {
            get { return false; }
        }
        public string WhyNotUsedInWellGeometry {
            get { return "Not implemented"; }
        }

        #region Constructor
        public RunCasing(DMObjectList aList)
            : base(aList)
        {
		}
        #endregion
		public Rig Rig
        {
            // Most helpers below use RigActivity as well, so they assume this object is owned by a
            // RigActivity.
            get { return RigActivity.AWD.Rig; }
		}
		public double? GetHoleMD()
		{
			// With no well section, no hole depth can be worked out and null is returned.
			if (RigActivity.WellSection == null)
			{
				return null;
			}
			// The depth starts at the RKB, and only activities before this one in the list count.
			// A run in the same section raises the depth to its bit's MD out; a missing MD out
			// counts as 0. A run in another section counts only down to the branch point of the
			// two sections. Example: with an RKB of 25, a same-section run out at 1500 gives 1500.
			// A run in another section out at 2000 with a branch at 800 adds only 800.
			double holeMD = RigActivity.AWD.Rig.sRKB;
			foreach (RigActivity RA in RigActivity.List)
			{
				if (RA == RigActivity)
					break;
				if (RA.BitRun != null && RA.WellSection != null)
				{
                    if (RA.WellSection == RigActivity.WellSection)
					{
						holeMD = Math.Max(holeMD, RA.BitRun.Bit.sMDOut ?? 0);
					}
					else
					{
                        holeMD = Math.Max(holeMD, Math.Min(WellSection.GetBranchPoint(RA.WellSection, RigActivity.WellSection), RA.BitRun.Bit.sMDOut ?? 0));
					}
				}
			}
			return holeMD;
		}
		public double GetCasingTop()
		{
            // Without a conductor, the casing top is the RKB; with one, it is 0.
            if (!RigActivity.AWD.Rig.IsFirstSectionConductor)//conductor not present.
            {
                return RigActivity.AWD.Rig.sRKB;
            }
            return 0; //point when surface casing is installed
		}
		public double GetTVD(double depth, bool source)
		{//yet we can obtain tvd only from activity where we have WD
			// Confirms the activity's well section relationship is set before asking that section
			// for the TVD.
			ObjectRSNotSpecifiedException.Check(RigActivity, "RigActivity_WellSection");
            return RigActivity.WellSection.GetTVD(depth, source);
		}

		#region ICasingStringOwner Members

		/// <summary>
		/// Both overloads report no limiting depth, and the ref version leaves the diameter as it
		/// is.
		/// </summary>
		public double? GetLimitingDepthForDiameter(double diameter)
		{
			return null;
		}
		public double? GetLimitingDepthForDiameter(ref double diameter)
		{
			return null;
		}
		#endregion
	}
}
