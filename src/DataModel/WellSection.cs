/*
 * Well section data object: a depth interval of an AWD that may branch from a parent section. Top
 * MD comes from the rig for original sections. Bottom MD is derived from the section's bit runs
 * and cached until the data manager's modification counter changes. TVD is computed recursively
 * through the parent chain plus this section's deviation survey. The class also finds where two
 * sections branch apart, matches sections on import by their parents, and collects the AWD's mud
 * reports, intervals and lithology for the section.
 */
using System;
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Data.Exchange;

using CalcLibrary.WellSurvey;

namespace DataModel
{
	[RealisationOf("WellSection")]
	public class WellSection : DMObjectEx, IDepthInterval, IDeviated, ICustomMatching
	{

		/// <summary>
		/// bottomMD caches the result of GetBottomMD, and bottomLC holds the LastModification value
		/// at which it was computed. Its initial -1 forces a computation on the first call while
		/// the counter is non-negative.
		/// </summary>
		private double bottomMD;
		private int bottomLC = -1;

		#region Constructor
		public WellSection(DMObjectList aList)
			: base(aList)
		{
		}
		#endregion
		public object GetTopTVD()
		{
			return GetTVD(sTopMD, true);
		}
		public object GetBottomMD()
		{
			// Recomputed whenever the data manager's counter has moved past the cached value.
			if (bottomLC < DataManager.LastModification)
			{
				// Starts at the top MD and keeps the deepest value. Finished runs contribute their
				// bit's MDOut, which must be set or ObjectValueIsNullException.Check reacts. Open
				// runs contribute the AWD's run depth at DateTime.MaxValue.
				double result = sTopMD;
				foreach (RigActivity rigAct in AWD.RigActivities)
					if (rigAct.WellSection == this && rigAct.BitRun != null)
						if (rigAct.EndDate != null)
						{
							ObjectValueIsNullException.Check(rigAct.BitRun.Bit, "MDOut");
							result = Math.Max(rigAct.BitRun.Bit.sMDOut.Value, result);
						}
						else
							result = Math.Max(result, AWD.GetRunDepth(rigAct, DateTime.MaxValue));

				bottomMD = result;
				bottomLC = DataManager.LastModification;

			}
			return bottomMD;
		}
		public object GetBottomTVD()
		{
			return GetTVD((double)GetBottomMD(), true);
		}

		public double GetTVD(double aDepth, bool aSource)
		{
			double result = 0;
			// Above the top, the parent (or, for an original section, the MD itself) gives the
			// whole TVD. Below the top, the parent's TVD at the top is added to the vertical
			// displacement from this section's deviations. Example: top 1000 and depth 1500 give
			// the parent TVD at 1000 plus the displacement over 500.
			if (ParentWellSection != null)
				result = ParentWellSection.GetTVD(Math.Min(sTopMD, aDepth), true);
			else
				result = Math.Min(sTopMD, aDepth);

			if (aDepth > sTopMD)
				result += CalcLibrary.WellSurvey.Calculator.VerticalDisplacement(Deviations, sTopMD, aDepth - sTopMD);

			return result;
		}

		public DMObjectList Deviations { get { return Childs("WellSection_Deviations"); } }
		public DMObjectList LithologyStratigraphyItems { get { return Childs("WellSection_LithologyStratigraphyItems"); } }
		public BitRun LastBitRun { get { return GetLink("WellSection_LastBitRun").Object as BitRun; } }
		public BitRun FirstBitRun { get { return GetLink("WellSection_FirstBitRun").Object as BitRun; } }
		public WellSection ParentWellSection
		{
			get { return GetLink("WellSection_ParentWellSection").Object as WellSection; }
			set { GetLink("WellSection_ParentWellSection").Object = value; }
		}
		public DesignWellSection DesignData { get { return GetLink("WS_DesignSection").Object as DesignWellSection; } }
		public AWD AWD { get { return Owner as AWD; } }
		public Well Well { get { if (AWD == null) return null; else return AWD.Well; } }



		public string Name
		{
			get { return GetAsString("Name"); }
			set { SetValue("Name", value); }
		}
		public bool IsOriginal { get { return ParentWellSection == null; } }

		public double TopMD { get { return GetDouble("TopMD", false).Value; } set { SetValue("TopMD", value); } }
		public double TopTVD { get { return GetDouble("TopTVD", false).Value; } }
		public double BottomMD { get { return GetDouble("BottomMD", false).Value; } }
		public double? BottomTVD { get { return GetDouble("BottomTVD", false); } }

		public double sTopMD { get { return GetDouble("TopMD", true).Value; } set { SetValue("TopMD", value, true); } }
		public double sTopTVD { get { return GetDouble("TopTVD", true).Value; } }
		public double sBottomMD { get { return GetDouble("BottomMD", true).Value; } }
		public double? sBottomTVD { get { return GetDouble("BottomTVD", true); } }

		#region Methods

		public override object GetSourceValue(int aIndex, bool aCatchError)
		{
			// For an original section the source TopMD is the rig's RKB when the first section is
			// riser, otherwise 0.
			if (Descriptor.Attributes[aIndex].Code.Equals("TopMD") && IsOriginal)
				return AWD.Rig.IsFirstSectionRiser ? AWD.Rig.sRKB : 0d;
			return base.GetSourceValue(aIndex, true);
		}

		public static double GetBranchPoint(WellSection aSection1, WellSection aSection2)
		{
			// Each chain is built root-first by inserting every parent at index 0.
			List<WellSection> sections1 = new List<WellSection>();
			while (aSection1 != null)
			{
				sections1.Insert(0, aSection1);
				aSection1 = aSection1.ParentWellSection;
			}
			List<WellSection> sections2 = new List<WellSection>();
			while (aSection2 != null)
			{
				sections2.Insert(0, aSection2);
				aSection2 = aSection2.ParentWellSection;
			}
			// Walks both chains in step. Where one chain ends, the other's next top MD is the
			// branch point. At the first differing section the shallower top wins, or 0 if the
			// roots differ. Example: chains A-B and A-C with tops 2000 and 1800 give 1800;
			// identical chains fall through to the last section's bottom MD.
			for (int i = 0; i < Math.Max(sections1.Count, sections2.Count); i++)
				if (i > sections1.Count - 1)
					return sections2[i].sTopMD;
				else
					if (i > sections2.Count - 1)
						return sections1[i].sTopMD;
					else
						if (sections1[i] != sections2[i])
							if (i != 0)
								return Math.Min(sections1[i].sTopMD, sections2[i].sTopMD);
							else
								return 0;
			return (double)sections1[sections1.Count - 1].GetBottomMD();
		}
		#endregion
		#region IDeviated Members
		double IDeviated.GetHD(double aDepth)
		{
			// Horizontal displacement is always reported as 0.
			return 0;
		}
		double IDeviated.GetTVD(double aDepth)
		{
			return GetTVD(aDepth, true);
		}
		#endregion

		#region IDepthInterval Members

		double IDepthInterval.Top
		{
			// Through IDepthInterval, an original section starts at the rig's RKB instead of its
			// TopMD.
			get { if (ParentWellSection != null) return sTopMD; else return AWD.Rig.sRKB; }
		}

		double? IDepthInterval.Bottom
		{
			get { return sBottomMD; }
		}

		#endregion

		public IDepthInterval ParentDepthInterval
		{
			get { return ParentWellSection; }
		}

		#region ICustomMatching Members
		public MatchingResult CanBeMatched(Kernel.Data.DMObject aObject, Import aImport)
		{
			// Two original sections match outright. Branched sections match conditionally, only
			// when the import maps this section's parent to the other section's parent.
			if ((aObject as WellSection).ParentWellSection == null && ParentWellSection == null)
				return MatchingResult.Yes;
			if (((CustomChanger)aImport).GetMatchedObject(ParentWellSection) == (aObject as WellSection).ParentWellSection)
				return MatchingResult.IfSame;
			return MatchingResult.No;
		}
		#endregion

		/// <summary>
		/// A new list is built on every read, so changes to it do not reach the AWD.
		/// </summary>
		public List<MudReport> MudReports
		{
			get
			{
				List<MudReport> lst = new List<MudReport>();
				if (AWD != null && AWD.MudReports != null && AWD.MudReports.Count > 0)
					foreach (MudReport mr in AWD.MudReports)
					{
						if (mr.WellSection == this)
						{
							lst.Add(mr);
						}
					}

				return lst;
			}
		}
		public List<ActualInterval> Intervals
		{
			get
			{
				List<ActualInterval> lst = new List<ActualInterval>();
				if (AWD != null && AWD.Intervals != null && AWD.Intervals.Count > 0)
					foreach (ActualInterval ai in AWD.Intervals)
					{
						if (ai.WellSection == this)
						{
							lst.Add(ai);
						}
					}
				return lst;
			}
		}

		public void AddLithology(DMObjectList aList, double aBottom)
		{
			// Parents contribute first, limited to the depth min(top MD, aBottom); this section's
			// items are then added down to aBottom.
			if (ParentWellSection!=null)
				ParentWellSection.AddLithology(aList,Math.Min(sTopMD, aBottom));
			LithologyStratigraphy.AddToList(aList, aBottom, LithologyStratigraphyItems);
		}
	}
}
