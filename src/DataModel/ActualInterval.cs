/*
 * ActualInterval builds figures for one drilling interval from the mud reports of its owning AWD
 * whose drilling-interval link holds this object's ID. Depths and dates come from the first and
 * last matching report, in the order of the owner's list. Costs are sums over child calc lists,
 * and the per-day, per-volume and per-depth ratios reuse those sums. The calculation methods
 * return object, so a missing result can pass through as null. The Fields region reads stored
 * values back by attribute name, and the per-date quantity methods filter reports by calendar day
 * and interval.
 */
using System;
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Messages;

namespace DataModel
{
	[RealisationOf("ActualInterval")]
	public class ActualInterval : DMObject
	{

		public ActualInterval(DMObjectList aList) : base(aList) { }
		#region Calculation
		/// <summary>
		/// Top depth is the start MD of the first matching report, or null when no report links to
		/// this interval.
		/// </summary>
		public object GetTopMD()
		{
			MudReport fstReport = FindFstMudReport();
			if (fstReport != null) return fstReport.GetStartMD();
			else return null;
		}
		/// <summary>
		/// Bottom depth is the hole depth recorded at report time in the last matching report, not
		/// that report's start MD.
		/// </summary>
		public object GetBottomMD()
		{
			MudReport lastReport = FindLastMudReport();
			if (lastReport != null) return lastReport.DataAtReportTime.sHoleDepth;
			else return null;
		}
		public object GetStartDate()
		{
			MudReport fstReport = FindFstMudReport();
			if (fstReport != null) return fstReport.StartDate;
			else return null;
		}
		public object GetEndDate()
		{
			MudReport lastReport = FindLastMudReport();
			if (lastReport != null) return lastReport.EndDate;
			else return null;
		}
		/// <summary>
		/// Progress is bottom minus top, so a top of 1200 and a bottom of 1550 give 350. It is null
		/// when either depth is null. The casts expect each boxed value to be a double or null.
		/// </summary>
		public object GetProgress()
		{
			Nullable<double> topMD = (Nullable<double>)GetTopMD();
			Nullable<double> bottomMD = (Nullable<double>)GetBottomMD();
			if (topMD != null && bottomMD != null)
				return bottomMD.Value - topMD.Value;
			else
				return null;
		}
		/// <summary>
		/// Sums the Cost attribute over the whole list, from index 0 to Count-1. The two flags are
		/// passed exactly as the other cost sums pass them.
		/// </summary>
		public object GetChemicalsCost()
		{
			return this.UsedChemicals.SumDouble("Cost", 0, this.UsedChemicals.Count - 1, true, false);
		}
		public object GetReceicedMudCost()
		{
			return this.ReceivedMuds.SumDouble("Cost", 0, this.ReceivedMuds.Count - 1, true, false);
		}
		public object GetReturnedMudCost()
		{
			return this.ReturneMuds.SumDouble("Cost", 0, this.ReturneMuds.Count - 1, true, false);
		}
		/// <summary>
		/// Products cost is chemicals plus received mud minus returned mud, so 5000 + 2000 - 500
		/// gives 6500. Additional costs stay out of this figure and are added only in GetTotalCost.
		/// Each sum must come back as a boxed double for the casts to succeed.
		/// </summary>
		public object GetProductsCost()
		{
			return (double)GetChemicalsCost() + (double)GetReceicedMudCost() - (double)GetReturnedMudCost();
		}
		public object GetAdditionalCost()
		{
			return this.AdditionalCosts.SumDouble("Cost", 0, this.AdditionalCosts.Count - 1, true, false);
		}
		public object GetTotalCost()
		{
			return (double)GetAdditionalCost() + (double)GetProductsCost();
		}
		/// <summary>
		/// Divides products cost, not total cost, by the total duration in days. For example, 6500
		/// over 52 hours (2.1667 days) gives 3000. A zero duration returns 0.0 instead of dividing.
		/// </summary>
		public object GetCostPerDays()
		{
			TimeSpan totalDuration = (TimeSpan)GetTotalDuration();
			if (totalDuration.TotalDays != 0)
				return (double)GetProductsCost() / totalDuration.TotalDays;
			else
				return 0.0;
		}
		/// <summary>
		/// The divisor is total added volume plus initial volume, both from the volume movement
		/// child. A zero volume yields 0.
		/// </summary>
		public object GetCostPerVolume()
		{
			double volume = this.VolumeMovement.sTotalAdded + VolumeMovement.sInitialVolume;
			return volume == 0 ? 0 : (double)GetProductsCost() / volume;
		}
		/// <summary>
		/// Products cost per unit of progress, so 6500 over 350 gives about 18.57. Null or zero
		/// progress returns 0.0.
		/// </summary>
		public object GetCostPerDepth()
		{
			Nullable<double> iStep = (Nullable<double>)GetProgress();
			if (iStep == null || iStep.Value == 0)
				return 0.0;
			double costAC = (double)GetProductsCost();
			return costAC / iStep;
		}
		/// <summary>
		/// Unlike the cost ratios, this returns null, not 0, when progress is null or zero.
		/// Otherwise it divides the dilution losses from the volume movement child by the progress.
		/// </summary>
		public object GetDilutionFactor()
		{
			Nullable<double> iStep = (Nullable<double>)GetProgress();
			if (iStep == null || iStep.Value == 0)
				return null;
			double ml = this.VolumeMovement.GetLossesForDilution();
			return ml / iStep;
		}
		/// <summary>
		/// Each matching report's span is rounded to whole hours before it is added. Spans of 11.6
		/// h and 12.4 h therefore count as 12 h each, 24 h in total.
		/// </summary>
		public object GetTotalDuration()
		{
			TimeSpan result = TimeSpan.Zero;
			foreach (MudReport rp in this.Owner.MudReports)
			{
				if (rp.DrillingIntervalLink.ObjectID == this.ID)
					result += TimeSpan.FromHours(Math.Round((rp.EndDate - rp.StartDate).TotalHours));
			}
			return result;
		}
		/// <summary>
		/// Adds only the WorkDuration that WorkDuration.Find returns for 4000 in each matching
		/// report. A report without one adds nothing.
		/// </summary>
		public object GetDrillingDuration()
		{
			TimeSpan result = TimeSpan.Zero;
			foreach (MudReport rp in this.Owner.MudReports)
			{
				if (rp.DrillingIntervalLink.ObjectID == this.ID)
				{
					WorkDuration lWd = WorkDuration.Find(rp.WorkDurations, 4000);
					if (lWd != null) result += lWd.Duration;
				}
			}
			return result;
		}
		#endregion
		#region Fields
		/// <summary>
		/// These read stored values by attribute name. The cost getters take .Value, so they throw
		/// InvalidOperationException when the stored double is null.
		/// </summary>
		public Nullable<DateTime> EndDate { get { return (Nullable<DateTime>)this.GetValue("EndDate"); } }
		public Nullable<DateTime> StartDate { get { return (Nullable<DateTime>)GetValue("StartDate"); } }
		public TimeSpan TotalDuration { get { return (TimeSpan)GetValue("TotalDuration", false); } }
		public TimeSpan DrillingDuration { get { return (TimeSpan)GetValue("DrillingDuration", false); } }
		public double TotalCost { get { return this.GetDouble("TotalCost", false).Value; } }
		public double AdditionalCost { get { return this.GetDouble("AdditionalCost", false).Value; } }
		public double ProductsCost { get { return this.GetDouble("ProductsCost", false).Value; } }
		public double CostPerDays { get { return this.GetDouble("CostPerDays", false).Value; } }
		public double CostPerDepth { get { return this.GetDouble("CostPerDepth", false).Value; } }
		public double CostPerVolume { get { return this.GetDouble("CostPerVolume", false).Value; } }
		#endregion
		#region Relationships

		public DMLink WellSectionLink { get { return GetLink("AI_WellSection"); } }
		public DMLink HoleSizeLink { get { return GetLink("AI_HoleSize"); } }
		public DMLink FluidBaseLink { get { return GetLink("AI_FluidBaseType"); } }
		public DMLink FluidTypeLink { get { return GetLink("AI_FluidType"); } }
		/// <summary>
		/// Typed views over the links. Setting one assigns the link's object, and setting FluidBase
		/// clears FluidType through AI_FluidBaseType.
		/// </summary>
		public WellSection WellSection { get { return WellSectionLink.Object as WellSection; } set { this.WellSectionLink.Object = value; } }
		public HoleSize HoleSize { get { return HoleSizeLink.Object as HoleSize; } set { this.HoleSizeLink.Object = value; } }
		public FluidBaseType FluidBase { get { return FluidBaseLink.Object as FluidBaseType; } set { this.FluidBaseLink.Object = value; } }
		public Product FluidType { get { return FluidTypeLink.Object as Product; } set { this.FluidTypeLink.Object = value; } }
		public DesignInterval DesignData { get { return GetLink("AI_DesignData").Object as DesignInterval; } }
		public DMCalcObjectList UsedChemicals { get { return this.Childs("AI_UsedChemicals") as DMCalcObjectList; } }
		public DMCalcObjectList ReceivedMuds { get { return this.Childs("AI_ReceivedMuds") as DMCalcObjectList; } }
		public DMCalcObjectList ReturneMuds { get { return this.Childs("AI_ReturnedMuds") as DMCalcObjectList; } }
		public DMCalcObjectList AdditionalCosts { get { return this.Childs("AI_AdditionalCosts") as DMCalcObjectList; } }
		/// <summary>
		/// Both take the first child of their relation, which can be null; GetAttributeRange relies
		/// on that null check for ProgramData.
		/// </summary>
		public VolumeAccounting VolumeMovement { get { return this.Childs("AI_VolumeMovement").First as VolumeAccounting; } }
		public SpecificProgramData ProgramData { get { return this.Childs("AI_ProgramData").First as SpecificProgramData; } }
		public new AWD Owner { get { return base.Owner as AWD; } }
		#endregion

		#region Methods
		/// <summary>
		/// Collects engineers from the matching reports in report order and skips any already
		/// listed. A second engineer is added only when one is set. The result joins full names
		/// with ", ", for example "A, B".
		/// </summary>
		public string MudEngineers
		{
			get
			{
				string res = "";
				List<Employee> lEms = new List<Employee>();
				foreach (MudReport rp in MudReports)
				{
					if (!lEms.Contains(rp.MudEngineer))
						lEms.Add(rp.MudEngineer);
					if (rp.SndMudEngineer != null && !lEms.Contains(rp.SndMudEngineer))
						lEms.Add(rp.SndMudEngineer);
				}
				foreach (Employee em in lEms)
				{
					if (res == "") res = em.FullName;
					else res = string.Format("{0}, {1}", res, em.FullName);
				}
				return res;
			}
		}

		/// <summary>
		/// Counts charges whose ID is not 4000, while MudEngineersCost counts only those with ID
		/// 4000, so the two split the same amounts. In both, entries with no charge or a null cost
		/// are skipped.
		/// </summary>
		public double EquipmentCost
		{
			get
			{
				double lRes = 0;
				foreach (MudReport rp in MudReports)
					foreach (AdditionalChargeAmount amnt in rp.AdditionalCosts)
						if (amnt.AdditionalCharge != null && amnt.AdditionalCharge.ID != 4000)
							if (amnt.Cost != null) lRes += amnt.Cost.Value;
				return lRes;
			}
		}

		public double MudEngineersCost
		{
			get
			{
				double lRes = 0;
				foreach (MudReport rp in MudReports)
					foreach (AdditionalChargeAmount amnt in rp.AdditionalCosts)
						if (amnt.AdditionalCharge != null && amnt.AdditionalCharge.ID == 4000)
							if (amnt.Cost != null) lRes += amnt.Cost.Value;
				return lRes;
			}
		}

		/// <summary>
		/// Rescans all of the owner's reports and builds a new list on every read. MudEngineers,
		/// EquipmentCost and MudEngineersCost each trigger a full scan.
		/// </summary>
		public List<MudReport> MudReports
		{
			get
			{
				List<MudReport> lRes = new List<MudReport>();
				foreach (MudReport rp in this.Owner.MudReports)
					if (rp.DrillingIntervalLink.ObjectID == this.ID) lRes.Add(rp);
				return lRes;
			}
		}
		/// <summary>
		/// Uses the same filter as MudReports but stops at the first match in list order.
		/// </summary>
		public MudReport FindFstMudReport()
		{
			foreach (MudReport rp in this.Owner.MudReports)
				if (rp.DrillingIntervalLink.ObjectID == this.ID) return rp;
			return null;
		}
		/// <summary>
		/// Scans backwards, so the first hit is the last matching report in list order.
		/// </summary>
		public MudReport FindLastMudReport()
		{
			DMObjectList reports = this.Owner.MudReports;
			for (int i = reports.Count - 1; i >= 0; i--)
			{
				if ((reports[i] as MudReport).DrillingIntervalLink.ObjectID == this.ID)
					return reports[i] as MudReport;
			}
			return null;
		}
		/// <summary>
		/// Only reports of this interval whose end date falls on aDate's calendar day are used. For
		/// each one whose product/package usage has a price equal to aPrice, it adds DailyWithCost
		/// plus FromNAWithCost. The result stays null when nothing matches, so null means no usage
		/// while 0 can be a real sum.
		/// </summary>
		public Nullable<double> GetUsedProductQuantity(Product aProduct, ProductPackage aPackage, double aPrice, DateTime aDate)
		{
			Nullable<double> result = null;
			foreach (MudReport rep in Owner.MudReports)
			{
				if (rep.EndDate.Date != aDate.Date) continue;
				if (rep.DrillingIntervalLink.ObjectID != this.ID) continue;
				if (rep.EndDate.Date > aDate)
					break;
				DailyProductUsage lDpu = ProductPackagePair.Find(rep.UsedChemicals, aProduct.ID, aPackage.ID) as DailyProductUsage;
				if (lDpu != null)
				{
					Nullable<double> lPrice = lDpu._Price;
					if (lPrice == aPrice && lPrice != null)
						result = (result ?? 0) + lDpu.DailyWithCost + lDpu.FromNAWithCost;
				}
			}

			return result;
		}

		/// <summary>
		/// Uses the same day, interval and price filter and the same summing as
		/// GetUsedProductQuantity, applied to the report's received muds.
		/// </summary>
		public Nullable<double> GetRecievedMudQuantity(Product aProduct, ProductPackage aPackage, double aPrice, DateTime aDate)
		{
			Nullable<double> result = null;
			foreach (MudReport rep in Owner.MudReports)
			{
				if (rep.EndDate.Date != aDate.Date) continue;
				if (rep.DrillingIntervalLink.ObjectID != this.ID) continue;
				if (rep.EndDate.Date > aDate)
					break;
				DailyProductUsage lDpu = ProductPackagePair.Find(rep.RecievedMuds, aProduct.ID, aPackage.ID) as DailyProductUsage;
				if (lDpu != null)
				{
					Nullable<double> lPrice = lDpu._Price;
					if (lPrice == aPrice && lPrice != null)
						result = (result ?? 0) + lDpu.DailyWithCost + lDpu.FromNAWithCost;
				}
			}

			return result;
		}


		/// <summary>
		/// Uses the same day, interval and price filter and the same summing, applied to the
		/// report's returned muds.
		/// </summary>
		public Nullable<double> GetReturnedMudQuantity(Product aProduct, ProductPackage aPackage, double aPrice, DateTime aDate)
		{
			Nullable<double> result = null;
			foreach (MudReport rep in Owner.MudReports)
			{
				if (rep.EndDate.Date != aDate.Date) continue;
				if (rep.DrillingIntervalLink.ObjectID != this.ID) continue;
				if (rep.EndDate.Date > aDate)
					break;
				DailyProductUsage lDpu = ProductPackagePair.Find(rep.ReturnedMuds, aProduct.ID, aPackage.ID) as DailyProductUsage;
				if (lDpu != null)
				{
					Nullable<double> lPrice = lDpu._Price;
					if (lPrice == aPrice && lPrice != null)
						result = (result ?? 0) + lDpu.DailyWithCost + lDpu.FromNAWithCost;
				}
			}

			return result;
		}

		/// <summary>
		/// Sums the Quantity of the amount for aCharge in each same-day report of this interval.
		/// The result is null when no report has one.
		/// </summary>
		public Nullable<double> GetAdditionalChargesQuantity(AdditionalCharge aCharge, DateTime aDate)
		{
			Nullable<double> result = null;
			foreach (MudReport rep in Owner.MudReports)
			{
				if (rep.EndDate.Date != aDate.Date) continue;
				if (rep.DrillingIntervalLink.ObjectID != this.ID) continue;
				if (rep.EndDate.Date > aDate)
					break;
				AdditionalChargeAmount lCpu = AdditionalChargeAmount.Find(rep.AdditionalCosts, aCharge);
				if (lCpu != null)
					result = (result ?? 0) + lCpu.Quantity;
			}
			return result;
		}

		/// <summary>
		/// Mud specs come from the specific program data when it exists, and from the design
		/// interval only when it does not. The result is null when neither gives a list.
		/// </summary>
		public MudAttributeRange GetAttributeRange(long aMudAttribute)
		{
			DMObjectList lMudSpecs = null;
			if (ProgramData != null)
				lMudSpecs = ProgramData.MudSpecs;
			else if (DesignData != null)
				lMudSpecs = DesignData.MudSpecs;
			if (lMudSpecs == null)
				return null;
			return MudAttributeRange.Find(lMudSpecs, aMudAttribute);
		}

		/// <summary>
		/// Produces section/diameter(unit)/base/type, with "..." for each missing part, for example
		/// "S1/8.5(in)/Water/...".
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}/{1}({2})/{3}/{4}",
				WellSection != null ? WellSection.Name : "...",
				HoleSize != null ? HoleSize.Diameter.ToString() : "...",
				HoleSize != null ? HoleSize.Descriptor.Attributes["Diameter"].GetMeasureUnit(DataManager).Abbreviaty : "...",
				FluidBase != null ? FluidBase.Name : "...",
				FluidType != null ? FluidType.Name : "...");
		}
		#endregion
	}
}
