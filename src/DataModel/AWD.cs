/*
 * Aggregates a well's daily mud reports into totals for duration, drilled length, costs,
 * engineers, product usage and volume movement, and derives cost ratios from those totals. The
 * calculated child lists share one pattern: the abstract base walks the owning AWD's mud reports
 * in order, and each subclass copies one kind of daily data into itself. The AWD also rebuilds the
 * well construction up to a given date from its rig, bit runs, casing runs and cement plugs, and
 * uses GetRunDepth to know how deep a bit has reached at that moment. Costs per day, volume and
 * depth are each computed from the products cost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Types;
using Resources;

namespace DataModel
{
	/// <summary>
	/// Has the same shape as the parameterless Get... calculation methods below, which take nothing
	/// and return a boxed value.
	/// </summary>
	public delegate object CalcValueProc();

	[RealisationOf("AWD")]
	public class AWD : DMObject
	{
		#region properties
			public double LengthDrilled { get { return (double)GetDouble("LengthDrilled", false); } }
			public TimeSpan TotalDuration { get { return (TimeSpan)GetValue("TotalDuration", false); } }
			public TimeSpan DrillingDuration { get { return (TimeSpan)GetValue("DrillingDuration", false); } }
			public WellDraft ProgramData { get { return GetLink("AWD_WellDraft").Object as WellDraft; } }
			public Rig Rig { get { return Childs("AWD_Rig").First as Rig; } }
			public string MudEngineers { 
				get {
					string result = "";
					List<Employee> engs = new List<Employee>();
					// Collects distinct engineers in the order the reports list them; an optional
					// second engineer on a report is included too.
					foreach (MudReport rep in MudReports) {
                        if (!engs.Contains(rep.MudEngineer)) engs.Add (rep.MudEngineer);
						if (rep.SndMudEngineer != null && !engs.Contains(rep.SndMudEngineer))
                            engs.Add(rep.SndMudEngineer);
					}
					// Joins the names with ", ", so engineers A, B, A across reports give "A, B".
					foreach (Employee emp in engs)
						if (result == "")
							result = emp.FullName;
						else 
							result = String.Format("{0}, {1}",result,emp.FullName);
					return result;	
				} 
			}

			/// <summary>
			/// Sums the additional charges on every report except those whose charge ID is 4000;
			/// MudEngineersCost sums exactly those, so the two split the same charges between them.
			/// Entries with no charge or no cost are left out of both.
			/// </summary>
			public double EquipmentCost {
				get {
					double cost = 0;
					foreach (MudReport rep in MudReports) 
						foreach (AdditionalChargeAmount ac in rep.AdditionalCosts)
							if (ac.AdditionalCharge != null && ac.AdditionalCharge.ID != 4000)
								if (ac.Cost != null)
									cost += (double)ac.Cost;
					return cost;
				}
			}
			public double MudEngineersCost {
				get {
					double cost = 0;
					foreach (MudReport rep in MudReports) 
						foreach (AdditionalChargeAmount ac in rep.AdditionalCosts)
							if (ac.AdditionalCharge != null && ac.AdditionalCharge.ID == 4000)
								if (ac.Cost != null)
									cost += (double)ac.Cost;
					return cost;
				}
			}

            public DMObjectList WellSections { get { return Childs("AWD_WellSections"); } }
            public DMObjectList RigActivities { get { return Childs("AWD_RigActivities"); } }
            public DMObjectList MudReports { get { return Childs("AWD_MudReports"); } }
            public List<MudReport> MudReportsAsList { get {
                    List<MudReport> lst = new List<MudReport>();
                    foreach (MudReport mr in MudReports) lst.Add(mr);
                    return lst;
                } }
            public DMCalcObjectList UsedChemicals { get { return Childs("AWD_UsedChemicals") as DMCalcObjectList; } }
            public DMCalcObjectList ReceivedMuds { get { return Childs("AWD_ReceivedMuds") as DMCalcObjectList; } }
            public DMCalcObjectList ReturneMuds { get { return Childs("AWD_ReturnedMuds") as DMCalcObjectList; } }
            public DMCalcObjectList AdditionalCosts { get { return Childs("AWD_AdditionalCosts") as DMCalcObjectList; } }
			public DMObjectList Intervals { get { return Childs("AWD_Intervals"); } }
			public VolumeAccounting VolumeMovement { get { return Childs("AWD_VolumeMovement").First as VolumeAccounting; } }
		#endregion
		#region methods
			#region Calculations
				/// <summary>
				/// Each report's span is rounded to whole hours before it is added, so a 7 h 40 min
				/// report counts as 8 h.
				/// </summary>
				public object GetTotalDuration() {
					TimeSpan res = TimeSpan.Zero;
					foreach (MudReport aMudReport in MudReports) 
						res += TimeSpan.FromHours(Math.Round((aMudReport.EndDate - aMudReport.StartDate).TotalHours));
					return res;
				}

				/// <summary>
				/// Adds only the work duration with ID 4000 from each report; reports that have
				/// none add nothing.
				/// </summary>
				public object GetDrillingDuration() {
					TimeSpan res = TimeSpan.Zero;
					WorkDuration wd;
					foreach (MudReport aMudReport in MudReports) {
						wd = WorkDuration.Find(aMudReport.WorkDurations, 4000);
						if (wd != null)
							res += wd.Duration;
					}
					return res;
				}

				/// <summary>
				/// Adds each report's progress and throws for the first report with negative
				/// progress, naming that report in the exception.
				/// </summary>
				public object GetLengthDrilled()
				{
					double res = 0;
					double vDrilled;
					foreach (MudReport rep in MudReports)
					{
						vDrilled = (double)rep.GetProgress();
						if (vDrilled < 0) throw new Kernel.Data.ObjectCustomException(rep, "Length Drilled must be greater than 0.0");
						res += vDrilled;
					}
					return res;
				}

				public object GetChemicalsCost() {
					return UsedChemicals.SumDouble("Cost", 0, UsedChemicals.Count - 1, true, false);
				}

				public object GetReceicedMudCost() {
					return ReceivedMuds.SumDouble("Cost", 0, ReceivedMuds.Count - 1, true, false);
				}

				public object GetReturnedMudCost() {
					return ReturneMuds.SumDouble("Cost", 0, ReturneMuds.Count - 1, true, false);
				}

				/// <summary>
				/// Products cost is chemicals plus received mud minus returned mud, for example
				/// 1000 + 400 - 150 = 1250.
				/// </summary>
				public object GetProductsCost() {
					return (double)GetChemicalsCost() + (double)GetReceicedMudCost() - (double)GetReturnedMudCost();
				}

				public object GetAdditionalCost() {
					return AdditionalCosts.SumDouble("Cost", 0, AdditionalCosts.Count - 1, true, false);
				}

				public object GetTotalCost() {
					return (double)GetAdditionalCost() + (double)GetProductsCost();
				}

				/// <summary>
				/// Divides products cost, not total cost, by the rounded total duration; with zero
				/// duration it returns 0 rather than dividing.
				/// </summary>
				public object GetCostPerDays() {
					TimeSpan duration = (TimeSpan)GetTotalDuration();
					return duration.TotalDays == 0 ? 0 : (double)GetProductsCost() / duration.TotalDays;
				}

				/// <summary>
				/// Uses the total volume added in the volume accounting as the divisor and returns
				/// 0 when that total is zero.
				/// </summary>
				public object GetCostPerVolume() {
					double vVol = VolumeMovement.sTotalAdded;
					return vVol == 0 ? 0 : (double)GetProductsCost() / vVol;
				}

				public object GetCostPerDepth() {
					double? vLD = (double?)GetLengthDrilled();
					return (vLD == null || (double)vLD == 0) ? (double)0 : (double)GetProductsCost() / vLD;
				}

				/// <summary>
				/// Unlike GetCostPerDepth, which returns 0 for zero drilled length, this returns
				/// null in that case.
				/// </summary>
				public object GetDilutionFactor() {
					double? vLD = (double?)GetLengthDrilled();
					return (vLD == null || (double)vLD == 0) ? null : VolumeMovement.GetLossesForDilution() / vLD;
				}
			#endregion
		#endregion

		/// <summary>
		/// A new AWD starts with one well section named "Original".
		/// </summary>
		protected override void InternalFillNew()
		{
			WellSection ws = WellSections.New() as WellSection;
			ws.Name = "Original";
		}
        
		/// <summary>
		/// Returns the measured depth the bit of aRigActivity has reached at aAtTime: its depth in
		/// at the start, its depth out (or depth in) once the activity has ended, and otherwise the
		/// deepest hole depth among finished reports of the bit's well section and checkpoints of
		/// the report in progress, capped at depth out. Example: depth in 1000, a report finished
		/// before aAtTime at 1050, and a running report's checkpoint at 1080 before aAtTime give
		/// 1080.
		/// </summary>
		internal double GetRunDepth(RigActivity aRigActivity, DateTime aAtTime) {
			// Asking for a moment before the activity starts is an error.
			if (aAtTime < aRigActivity.StartDate) throw new ArgumentException("Run is currently not started at this moment");
			if (aAtTime == aRigActivity.StartDate)
				return aRigActivity.BitRun.Bit.sMDIn;
			double res;
			if (aRigActivity.EndDate != null && aRigActivity.EndDate <= aAtTime)
				return aRigActivity.BitRun.Bit.sMDOut == null ? aRigActivity.BitRun.Bit.sMDIn : (double)aRigActivity.BitRun.Bit.sMDOut;
			res = aRigActivity.BitRun.Bit.sMDIn;
			foreach (MudReport rep in MudReports) {
				// Only reports in the bit's own well section that end after the activity started
				// can raise the depth.
				if (rep.DrillingInterval.WellSection == aRigActivity.BitRun.Bit.WellSection && rep.EndDate > aRigActivity.StartDate) {
					if (rep.EndDate <= aAtTime) 
						res = Math.Max(res,rep.DataAtReportTime.sHoleDepth);
					else if (rep.StartDate < aAtTime)
						foreach (Checkpoint cp in rep.Checkpoints)
							if (cp.FullTime > aRigActivity.StartDate && cp.FullTime <= aAtTime)  
 								res = Math.Max(cp.sHoleDepth,res);
				}
			}
			if (aRigActivity.BitRun.Bit.sMDOut != null)
				res = Math.Min(res,(double)aRigActivity.BitRun.Bit.sMDOut);
			return res;
		}

		/// <summary>
		/// Adds the conductor and riser from the rig's first section, then processes the rig
		/// activities in list order until the first one starting on or after aOnDate, which ends
		/// the loop. Every interval is clipped at the branch point between aWellSection and the
		/// activity's section, so parts of other sections below the branch are left out.
		/// </summary>
		internal void FillWCDetail(CalcLibrary.WellDesign.WellConstruction aWC,WellSection aWellSection,DateTime aOnDate,bool aUseRiser) {
			ObjectRSNotSpecifiedException.Check(Rig, "Rig_RigType");
			if (Rig.RigType.IsFirstSectionConductor && Rig.RigFirstSection.Pipe != null) {
				// A conductor shorter than the RKB depth is rejected before anything is added.
				if (Rig.RigFirstSection.sLength < Rig.sRKB) throw new Kernel.Data.ObjectCustomException(Rig, "Conductor Length less than RKB Depth");
				aWC.AddRun(Rig.sRKB,Rig.RigFirstSection.sLength, Rig.RigFirstSection.Pipe.sODm, null);
				aWC.AddCasingSection(0,Rig.RigFirstSection.sLength,Rig.RigFirstSection.Pipe.sODm,Rig.RigFirstSection.Pipe.sIDm,null);
			}
			if (Rig.RigType.IsFirstSectionRiser && Rig.RigFirstSection.Pipe != null) {
				// The riser from 0 to the RKB depth is added only when the caller asks for it.
				if (aUseRiser)
					aWC.AddRiser(0, Rig.sRKB, Rig.RigFirstSection.Pipe.sODm, Rig.RigFirstSection.Pipe.sIDm,null);
			}
			foreach (RigActivity activity in RigActivities) {
				if (activity.StartDate >= aOnDate)
					break;
				ObjectRSNotSpecifiedException.Check(activity, "RigActivity_WellSection");
				double vBranchPoint = WellSection.GetBranchPoint(aWellSection, activity.WellSection);
				if (activity.BitRun != null) {
					ObjectRSNotSpecifiedException.Check(activity.BitRun.Bit, "Bit_HoleSize");
					// A bit run counts only if it started above the branch point. Down to the
					// larger of depth in and RKB the run uses the bit's size; below that it uses
					// the hole size, down to the depth reached at aOnDate or the branch point,
					// whichever is shallower.
					if (activity.BitRun.Bit.sMDIn < vBranchPoint) {
						aWC.AddRun(0, Math.Max(activity.BitRun.Bit.sMDIn, Rig.sRKB), activity.BitRun.Bit.BitSize.sDiameter, null);
						aWC.AddRun(Math.Max(activity.BitRun.Bit.sMDIn, Rig.sRKB), Math.Min(vBranchPoint,GetRunDepth(activity, aOnDate)), activity.BitRun.Bit.HoleSize.sDiameter, null);
					}
				}
				// Casing starting at or below the branch point falls through to the cement plug
				// branch, as does an activity without a casing run.
				if (activity.RunCasing != null && activity.RunCasing.CasingString.sMDTop < vBranchPoint) {
                    // Casing counts once its cementing has begun or its activity has ended by
                    // aOnDate.
                    if ((activity.RunCasing.CementingStartDate != null && activity.RunCasing.CementingStartDate.Value <= aOnDate) || (activity.EndDate != null && activity.EndDate.Value <= aOnDate)) {
						double vMDShoe = activity.RunCasing.CasingString.sMDShoe;
						// When cement goes to bottom, the cement reaches the hole depth if that is
						// deeper than the shoe.
						if (activity.RunCasing.CasingString.CementToBottom)
							if (activity.RunCasing.GetHoleMD() != null)
								vMDShoe = Math.Max(vMDShoe, (double)activity.RunCasing.GetHoleMD());
						aWC.AddCement(activity.RunCasing.CasingString.sMDTop, Math.Min(vBranchPoint, vMDShoe), null);
						double vODm = (double)activity.RunCasing.CasingString.GetODm();
						aWC.AddRun(activity.RunCasing.CasingString.sMDTop, Math.Min(vBranchPoint, activity.RunCasing.CasingString.sMDShoe), vODm, null);
						double vMD = activity.RunCasing.CasingString.sMDTop;
						// Pipe sections are laid end to end from the casing top, each starting
						// where the last ended, and stop at the branch point.
						foreach (PipesSection ps in activity.RunCasing.CasingString.PipesSections) {
							if (vMD >= vBranchPoint) break;
							ObjectRSNotSpecifiedException.Check(ps, "PipesSection_Pipe");
							aWC.AddCasingSection(vMD, Math.Min(vBranchPoint, vMD + ps.sLength), ps.Pipe.sODm, ps.Pipe.sIDm, null);
							vMD += ps.sLength;
						}
					}	
				} else if (activity.CementPlug != null) {
					CementPlugPlacing cp = activity.CementPlug;
					if ((cp.CementingStartDate != null && cp.CementingStartDate.Value <= aOnDate) || (activity.EndDate != null && activity.EndDate.Value <= aOnDate))
						if (cp.sTopMD < vBranchPoint)
							aWC.AddCement(cp.sTopMD, Math.Min(vBranchPoint, cp.sBottomMD), null);
				}
			}
		}
		/// <summary>
		/// A rig activity added after at least one other gets a start time of now, truncated to
		/// whole seconds, unless the previous activity ends later, in which case it starts one hour
		/// after that end: previous end 15:30 and now 14:00 give 16:30.
		/// </summary>
		protected override void InternalFillNewChild(DMObject aChild)
		{
			if (aChild is RigActivity && aChild.List.Count > 1 && aChild.List.Last == aChild) {
				DateTime newTime, now;
				now = DateTime.Now;
				newTime = new DateTime(now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
				if (newTime < (aChild.List[aChild.List.Count - 2] as RigActivity).EndDate)
                    newTime = ((DateTime)(aChild.List[aChild.List.Count - 2] as RigActivity).EndDate).AddHours(1);
				(aChild as RigActivity).StartDate = newTime;
			}
		}
        /// <summary>
        /// Copies the intervals into a typed list.
        /// </summary>
        public List<ActualInterval> IntervalsToList() {
            List<ActualInterval> lst = new List<ActualInterval> { };
            foreach (ActualInterval ai in Intervals) lst.Add(ai);
            return lst;
        }
        public Well Well { get { return Owner as Well; } }

		public AWD(DMObjectList aList) : base(aList) {}
	}

	public enum CasingStringType {
		Casing = 0,
		Liner = 1,
		Unknown = 2
	}

	public enum ActivityType {
		BitRun,RunCasing,Unknown
	}

	namespace Links
	{
		[RealisationOf("AWD_WellDraft")]
		public class AWD_WellDraft : DMLink
		{
            /// <summary>
            /// Resolves to the active draft among the well's drafts, or to null when the well has
            /// no DWD.
            /// </summary>
            protected override DMObject GetObject()
			{
				if (Owner.Well.DWD != null)
					return WellDraft.FindActive(Owner.Well.DWD.WellDrafts);
				return null;
			}

            public AWD_WellDraft(DMObject aOwner, RelationShip aDescriptor)
                : base(aOwner, aDescriptor)
            {
            }

			public new AWD Owner { get { return base.Owner as AWD; } }
		}
	}

	namespace CalcLists
	{
        /// <summary>
        /// Recalculation iterates the owning AWD's mud reports in order and hands each to
        /// GetDataFromReport, which each subclass overrides to add one kind of daily data into this
        /// list.
        /// </summary>
        public abstract class CustomAWDCalcList: DMCalcObjectList
        {
            protected abstract void GetDataFromReport(MudReport aMudReport);

            public CustomAWDCalcList(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
                : base(aDatamanger, aOwner, aDescriptor)
            {
            }

            public new AWD Owner { get { return base.Owner as AWD; } }

            protected override void InternalCalculate()
            {
                DMObjectList mudReports = Owner.MudReports;
                foreach (MudReport mudReport in mudReports) 
                    GetDataFromReport(mudReport);
            }
        }

		[RealisationOf("AWD_UsedChemicals")]
		public class AWD_UsedChemicals : CustomAWDCalcList 
		{
            public AWD_UsedChemicals(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
                : base(aDatamanger, aOwner, aDescriptor)
            {
            }

			protected override void GetDataFromReport(MudReport aMudReport)
            {
				foreach (DailyProductUsage dpu in aMudReport.UsedChemicals) {
					// Each daily usage is added with its charged and free quantities, each
					// combining daily and from-NA amounts, and with the usage's price.
					ProductUsage.Add(this, dpu.Product, dpu.Package, dpu.DailyWithCost + dpu.FromNAWithCost, dpu.DailyFree + dpu.FromNAFree, (double)dpu.GetPrice());
				}
            }
        }


		[RealisationOf("AWD_ReceivedMuds")]
		public class AWD_ReceivedMuds : CustomAWDCalcList 
		{
            public AWD_ReceivedMuds(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
                : base(aDatamanger, aOwner, aDescriptor)
            {
            }

            protected override void GetDataFromReport(MudReport aMudReport)
            {
				foreach (DailyProductUsage dpu in aMudReport.RecievedMuds) 
					ProductUsage.Add(this, dpu.Product, dpu.Package, dpu.DailyWithCost + dpu.FromNAWithCost, dpu.DailyFree + dpu.FromNAFree, (double)dpu.GetPrice());
            }
        }


		[RealisationOf("AWD_ReturnedMuds")]
		public class AWD_ReturnedMuds : CustomAWDCalcList 
		{
            public AWD_ReturnedMuds(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
                : base(aDatamanger, aOwner, aDescriptor)
            {
            }

			protected override void GetDataFromReport(MudReport aMudReport)
            {
				foreach (DailyProductUsage dpu in aMudReport.ReturnedMuds) 
					ProductUsage.Add(this, dpu.Product, dpu.Package, dpu.DailyWithCost + dpu.FromNAWithCost, dpu.DailyFree + dpu.FromNAFree, (double)dpu.GetPrice());
            }
        }

		[RealisationOf("AWD_AdditionalCosts")]
		public class AWD_AdditionalCosts : CustomAWDCalcList 
		{
            public AWD_AdditionalCosts(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
                : base(aDatamanger, aOwner, aDescriptor)
            {
            }

            protected override void GetDataFromReport(MudReport aMudReport)
            {
				// Only the charge and quantity are passed on; the report's cost value is not.
				foreach (AdditionalChargeAmount aca in aMudReport.AdditionalCosts)
					AdditionalChargeAmount.Add(this, aca.AdditionalCharge, aca.Quantity);
            }
        }


		[RealisationOf("AWD_VolumeMovement")]
		public class AWD_VolumeMovement : CustomAWDCalcList 
		{
            public AWD_VolumeMovement(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
                : base(aDatamanger, aOwner, aDescriptor)
            {
            }

            protected override void InternalCalculate()
            {
                // Creates the single volume accounting child first, since every report's daily
                // accounting is added into it.
                if (Owner.VolumeMovement == null) Owner.Childs("AWD_VolumeMovement").New();
				
				base.InternalCalculate();
            }

			protected override void GetDataFromReport(MudReport aMudReport) {
				aMudReport.DailyVolumeAccounting.AddTo(Owner.VolumeMovement); 
			}
        }
    }
}
