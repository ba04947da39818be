/*
 * Models one mud report in an ordered list, where most derived values come from walking the
 * earlier reports in that list. A new report takes its end date, interval, staff and copied child
 * data from the report before it. Each new checkpoint copies the previous checkpoint or the
 * report-time data, and is timed just after the latest earlier time. Start date, start depth,
 * number, days of work and cumulative costs all depend on list order and on earlier reports' end
 * dates and hole depths. The start date is cached against the data manager's modification counter.
 */
using System;
using System.Collections.Generic;

using Kernel;
using Kernel.DataAccess;
using Kernel.Description;
using Kernel.Data;
using Kernel.Data.NativeDataClasses;
using Kernel.Extensions;
using DataModel;

namespace DataModel
{
	[RealisationOf("MudReport")]
	public class MudReport : DMObject  , IPriceOnDate
	{
		/// <summary>
		/// Modification counter at which startDate was last worked out; -1 makes the first call
		/// recompute.
		/// </summary>
		int startDateLC = -1;
		DateTime startDate = DateTime.MinValue;
		public MudReport(DMObjectList aList)
			: base(aList) { }

		/// <summary>
		/// Sets EndDate, 
		/// DrillingInterval as DrillingInterval of last MR, 
		/// Fills PitMudSpecs as copies of PitMudSpecs of last MR, 
		/// Fills DataAtReportTime as copies of DataAtReportTime of last MR, 
		/// Killsheet is removed from MR, if it was created by copying new MR
		/// </summary>
		protected override void InternalFillNew()
		{
			// The new report is already in the list, so a count of 1 means it is the only one; it
			// then ends at 23:59:59 today.
			if (List.Count == 1) // if first
			{
				EndDate = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
			}
			else
			{
				// List[Count - 2] is the report before the new one. If that report ended at
				// 23:59:59 on day D, the new one ends at 23:59:59 on day D+1; if it ended at 14:00
				// on day D, the new one ends at 23:59:59 on day D.
				DateTime lastEndDate = (List[List.Count - 2] as MudReport).EndDate;
				if (lastEndDate.TimeOfDay == new TimeSpan(23, 59, 59))
					EndDate = lastEndDate.AddDays(1);
				else
					EndDate = lastEndDate.Date.AddDays(1).AddSeconds(-1);
			}

			if (List.Count > 1)
				{
					MudReport mrLast = List[List.Count - 2] as MudReport;
					DrillingInterval = mrLast.DrillingInterval;
					OperatorReps = mrLast.OperatorReps;
					ContractorReps = mrLast.ContractorReps;
					MudEngineer = mrLast.MudEngineer;
					SndMudEngineer = mrLast.SndMudEngineer;
					TechnicalRepresentative = mrLast.TechnicalRepresentative;
					mrLast.PitMudSpecs.CopyTo(PitMudSpecs, true);
					mrLast.DataAtReportTime.CopyTo(DataAtReportTime, true);
					// The killsheet copied over from the previous report's data is deleted, so the
					// new report starts without one.
					if (DataAtReportTime.Killsheet != null)
					{
						DataAtReportTime.Killsheet.Delete();
					}
					mrLast.ActivitySCUs.CopyTo(ActivitySCUs, true);
			}
		}

		/// <summary>
		/// Fills the Checkpoint copied from  DataAtReportTime on first  and then copied from prev checkpoint in List. Fill Time. 
		/// Fill Time as last checkpoint time.
		/// </summary>
		protected override void InternalFillNewChild(DMObject aChild)
		{
			// Only checkpoints in the MudReport_Checkpoints list are filled here; DataAtReportTime
			// is also a Checkpoint but lives in another list.
			if (aChild is Checkpoint && aChild.List.Descriptor.Code.Equals("MudReport_Checkpoints"))
			{
				Checkpoint checkpointNew = aChild as Checkpoint;
				if (checkpointNew.Index == 0)
				{
					// The first checkpoint starts from the computed start depth when the report is
					// the first one or its interval differs from the previous report's. Otherwise
					// it copies the report-time data, which was itself copied from the previous
					// report.
					if (checkpointNew.MudReport.Index == 0 ||
						checkpointNew.MudReport.DrillingIntervalLink.ObjectID != (checkpointNew.MudReport.List[checkpointNew.MudReport.Index - 1] as MudReport).DrillingIntervalLink.ObjectID)
					{
						// GetStartMD throws when the interval, hole size or section link is unset,
						// and in that case hole depth stays as it was.
						try   // Protection from Unserializable exceptions
						{
							checkpointNew.sHoleDepth = (double)(checkpointNew.MudReport.GetStartMD());
						}
						catch { }
					}
					else
						checkpointNew.MudReport.DataAtReportTime.CopyTo(checkpointNew, true); //copy first checkpoints from dataatreporttime
				}
				else
					checkpointNew.List[checkpointNew.Index - 1].CopyTo(checkpointNew, true); //copy all next checkpoints from last

				//calulate the checkpoint time
				TimeSpan time = checkpointNew.MudReport.StartDate.Date == checkpointNew.MudReport.EndDate.Date ? checkpointNew.MudReport.StartDate.TimeOfDay : TimeSpan.Zero;
				// takes last checkpoint
				if (checkpointNew.Index > 0 && (checkpointNew.List[checkpointNew.Index - 1] as Checkpoint).Time > time)
					time = (checkpointNew.List[checkpointNew.Index - 1] as Checkpoint).Time;

				//here, time=prev checkpoint time +1sec  
				time = new TimeSpan(time.Hours, time.Minutes, time.Seconds + 1);
				// The base time is the start time-of-day when start and end fall on one day,
				// otherwise zero; it is raised to the previous checkpoint's time if that is later,
				// then one second is added. The loop below looks back for the nearest earlier
				// report that ends on a different day, and stays on this report if none is found.
				MudReport mudReportPrev = checkpointNew.MudReport;
				for (int i = mudReportPrev.Index - 1; i >= 0; i--)
				{
					DateTime mrEndDate = (mudReportPrev.List[i] as MudReport).EndDate;
					if (mrEndDate.Date != mudReportPrev.EndDate.Date)
					{
						mudReportPrev = (mudReportPrev.List[i] as MudReport);
						break;
					}
				}
				// The first checkpoint of that report, in list order, that falls after the base
				// time and before this report's end time-of-day sets the time. When no such report
				// exists and now is before this report's end, the current time-of-day is used if
				// it is later.
				if (mudReportPrev != checkpointNew.MudReport && mudReportPrev.Checkpoints.Count > 0)
				{
					foreach (Checkpoint checkpoint in mudReportPrev.Checkpoints)
						if (checkpoint.Time > time)
						{
							if (checkpoint.Time < checkpointNew.MudReport.EndDate.TimeOfDay) //если в день м.п нет чекпоинта, то время будет из prev
							{
								time = checkpoint.Time;
								break;
							}
						}
				}
				else if (DateTime.Now < mudReportPrev.EndDate)		//if mudrep isn't the first in list, then take current time
					if (DateTime.Now.TimeOfDay > time)
						time = DateTime.Now.TimeOfDay;
				
				// Example: a report running 06:00 to 23:59:59 on one day whose last checkpoint is
				// at 09:30:00 gives 09:30:01 before the later adjustments.
				checkpointNew.Time = time;
				
				// Mud properties must exist before the fluid-specific children are added below.
				if(checkpointNew.MudProperties == null)
					checkpointNew.Childs("Checkpoint_MudProperties").New();

				// Oil base gets one oil-base solids-analysis child and water base one water-base
				// detail child, each only if missing; this is the reverse of the clearing done
				// when the interval link changes.
				if (DrillingInterval.FluidBase != null && DrillingInterval.FluidBase.ID == DMConstants.fbt_Oil)
				{
					if (checkpointNew.MudProperties.Childs("MudProperties_SolidsAnalysisOBM").First == null)
						checkpointNew.MudProperties.Childs("MudProperties_SolidsAnalysisOBM").New();
				}
				else if (DrillingInterval.FluidBase != null && DrillingInterval.FluidBase.ID == DMConstants.fbt_Water)
				{
					if (checkpointNew.MudProperties.Childs("MudProperties_WBDetail").First == null)
						checkpointNew.MudProperties.Childs("MudProperties_WBDetail").New();
				}
			}
		}

		/// <summary>
		/// Added on 27/08/2008
		/// Normalizes the calculated StartDate to whole seconds.
		/// </summary>
		/// <returns>Object for aAttribute if was some calculation.</returns>
		public override object CalculateSource(Kernel.Description.Attribute aAttribute, object aValue)
		{
			// The rebuilt StartDate keeps year, month, day, hours, minutes and seconds only, so
			// 08:15:30.7 becomes 08:15:30.
			object result = base.CalculateSource(aAttribute, aValue);

			if (aAttribute.Code.Equals("StartDate") && result is DateTime)
			{
				DateTime time = (DateTime)result;
				DateTime current = time.Date;
				result = new DateTime(current.Year, time.Date.Month, time.Date.Day, time.TimeOfDay.Hours, time.TimeOfDay.Minutes, time.TimeOfDay.Seconds);     
			}

			return result;
		}
		#region PrimaryKey
		public string Description
		{
			get
			{
				// Parts are the number, the date with its time range, then
				// section/diameter(unit)/fluid base/fluid type, then the progress label and value;
				// any missing interval part shows as "...".
				string fomat = "#{0}     {1}     {2}/{3}({4})/{5}/{6}     {7}: {8} ";
				object[] obj = new object[9];
				obj[0] = Number;
				obj[1] = DateAsString;
				obj[2] = DrillingInterval != null && DrillingInterval.WellSection != null ? DrillingInterval.WellSection.Name : "...";
				obj[3] = DrillingInterval != null && DrillingInterval.HoleSize != null ? DrillingInterval.HoleSize.Diameter.ToString() : "...";
				obj[4] = DrillingInterval != null && DrillingInterval.HoleSize != null ? DrillingInterval.HoleSize.Descriptor.Attributes["Diameter"].GetMeasureUnit(DataManager).Abbreviaty : "...";
				obj[5] = DrillingInterval != null && DrillingInterval.FluidBase != null ? DrillingInterval.FluidBase.Name : "...";
				obj[6] = DrillingInterval != null && DrillingInterval.FluidType != null ? DrillingInterval.FluidType.Name : "...";
				// The progress label with its unit is only fetched while the data source is
				// connected.
				obj[7] = DataManager.DataSource.Connected ?  Descriptor.Attributes["Progress"].GetNameWithMU(DataManager) : "...";
				// A missing progress value is shown as 0.
				obj[8] = mProgress.HasValue ? mProgress.GetValueOrDefault() : 0.0;

				return string.Format(fomat, obj);
			}
		}

		public string DateAsString
		{
			get { return string.Format("{0} {1}", StartDate.Date.ToShortDateString(), TimeIntervalAsString("(", ")", "-")); }
		}

		public string TimeIntervalAsString(string oB, string cB, string separator)
		{
			// A start day before the end day shows the range ending at 24:00:00, and a start and
			// end on the same day show both times in the current culture's long time format. A
			// start after the end gives "undefined" in the brackets, for example "(undefined)".
			if (StartDate.Date < EndDate.Date)
				return string.Format("{0}{3} {2} {4}{1}", oB, cB, separator, StartDate.ToLongTimeString(), "24:00:00");
			else
				if (StartDate.Date == EndDate.Date)
					return string.Format("{0}{3} {2} {4}{1}", oB, cB, separator, StartDate.ToLongTimeString(), EndDate.ToLongTimeString());
				else
					return string.Format("{0}{2}{1}", oB, cB, "undefined");
		}
		#endregion

		protected override void CopyComplite(DMObject aSource)
		{
			// If the copy clashes with another report's key, its end date moves to one day after
			// the last report's end.
			if (FindWithSameKey() != null)
				EndDate = (List.Last as MudReport).EndDate.AddDays(1);
		}

		/// <summary>
		/// The report-time mud properties come first; failing that, those of the last checkpoint in
		/// list order that has them; null when there are none.
		/// </summary>
		public MudProperties GetLastMP()
		{
			if (DataAtReportTime.MudProperties != null)
				return DataAtReportTime.MudProperties;

			Checkpoint lastCheckpoint = null;
			foreach (Checkpoint checkpoint in Checkpoints)
				if (!(checkpoint.MudProperties == null))
					lastCheckpoint = checkpoint;

			if (lastCheckpoint != null)
				return lastCheckpoint.MudProperties;

			return null;
		}

		#region IPriceOnDate Members

		/// <summary>
		/// Prices are looked up by the date part of the end date.
		/// </summary>
		public DateTime PriceDate
		{
			get
			{
				return EndDate.Date;
			}
		}

		#endregion

		/// <summary>
		/// Distinct optional attribute names from every checkpoint are gathered in first-seen
		/// order, and the aIndex-th one is looked up in aMP. With checkpoints holding X,Y and Y,Z
		/// the names are X,Y,Z, and index 2 looks up Z; an index past the end returns null.
		/// </summary>
		public OptionalAttribute GetOptionalAttribute(MudProperties aMP, int aIndex)
		{
			List<string> optionalattribute = new List<string>();
			foreach (Checkpoint checkpoint in Checkpoints)
				foreach (OptionalAttribute option in checkpoint.MudProperties.OptionalAttributes)
				{
					if (optionalattribute.IndexOf(option.Name) == -1)
						optionalattribute.Add(option.Name);
				}
			if (optionalattribute.Count <= aIndex)
				return null;
			else
				return OptionalAttribute.Find(aMP.OptionalAttributes, optionalattribute[aIndex]);
		}
		#region Objectlists
		public DMObjectList Inventory { get { return this.Childs("MudReport_Inventory"); } }
		public DMObjectList Checkpoints { get { return this.Childs("MudReport_Checkpoints"); } }
		public DMObjectList ActivitySCUs { get { return this.Childs("MudReport_ActivitySCUs"); } }
		public DMObjectList WorkDurations { get { return this.Childs("MudReport_WorkDurations"); } }
		public DMObjectList MudOperations { get { return this.Childs("MudReport_MudActions"); } }
		public DMObjectList RecievedProducts { get { return this.Childs("MudReport_RecievedProducts"); } }
		public DMObjectList ReturnedProducts { get { return this.Childs("MudReport_ReturnedProducts"); } }
		public DMObjectList PitMudSpecs { get { return this.Childs("MudReport_PitMudSpecs"); } }
		#endregion

		#region Links
		/// <summary>
		/// These single-object children read the first object of their child list.
		/// </summary>
		public CirculationSystem CirculationSystem { get { return this.Childs("MudReport_CirculationData").First as CirculationSystem; } }
		public CirculationSystem CSTemp { get { return this.Childs("MudReport_CirculationDataTemp").First as CirculationSystem; } }
		public VolumeAccounting DailyVolumeAccounting { get { return this.Childs("MudReport_DailyVA").First as VolumeAccounting; } }
		public VolumeAccounting AccumulatedVolumeAccounting { get { return this.Childs("MudReport_AccumulatedVA").First as VolumeAccounting; } }
		public Checkpoint DataAtReportTime { get { return this.Childs("MudReport_DataAtReportTime").First as Checkpoint; } }
		public DMObjectList UsedChemicals { get { return this.Childs("MudReport_UsedChemicals"); } }
		public DMObjectList RecievedMuds { get { return this.Childs("MudReport_ReceivedMuds"); } }
		public DMObjectList ReturnedMuds { get { return this.Childs("MudReport_ReturnedMuds"); } }
		public DMObjectList AdditionalCosts { get { return this.Childs("MudReport_AdditionalCost"); } }

		public ActualInterval DrillingInterval { get { return DrillingIntervalLink.Object as ActualInterval; } set { DrillingIntervalLink.Object = value; } }
		public DMLink DrillingIntervalLink { get { return GetLink("MR_DrillingInterval"); } }
		public DMLink MudEngineerLink { get { return GetLink("MR_MudEngineer"); } }
		public Employee MudEngineer { get { return MudEngineerLink.Object as Employee; } set { MudEngineerLink.Object = value; } }
		public DMLink SndMudEngineerLink { get { return GetLink("MR_SndMudEngineer"); } }
		public Employee SndMudEngineer { get { return SndMudEngineerLink.Object as Employee; } set { SndMudEngineerLink.Object = value; } }
		public DMLink TechnicalRepresentativeLink { get { return GetLink("MR_TechRepresentative"); } }
		public Employee TechnicalRepresentative { get { return TechnicalRepresentativeLink.Object as Employee; } set { TechnicalRepresentativeLink.Object = value; } }

		#endregion

		public AWD AWD { get { return Owner as AWD; } }
		public WellSection WellSection { get { return DrillingInterval == null ? null : DrillingInterval.WellSection; } }

		/// <summary>
		/// Returns MR number like this: 15 OR 15a
		/// </summary>
		public object GetNumber()
		{
			// Going back through earlier reports, number rises at each change of start day, and
			// postfix steps from '`' towards 'a' for each earlier report on this start day.
			// Example: reports on days 1,1,2,2 give the fourth "2a" and the third "2".
			int number = 1; char postfix = '`';
			DateTime date = this.StartDate.Date;
			for (int i = this.Index - 1; i >= 0; i--)
			{
				MudReport mr = this.List[i] as MudReport;
				if (this.StartDate.Date == mr.StartDate.Date)
					postfix++;
				if (date.Date != mr.StartDate.Date)
					number++;
				date = mr.StartDate.Date;
			}
			if (postfix != '`')
				return number.ToString() + postfix.ToString();

			return number.ToString();
		}

		public string Number { get { return GetAsString("Number"); } }

		public System.Nullable<double> mProgress { get { return GetDouble("Progress", false); } }

		//Calculation
		public double sWashout { get { return (double)GetDouble("Washout", true); } }
		public System.Nullable<double> sProgress { get { return GetDouble("Progress", true); } }
		public System.Nullable<double> sStartMD { get { return GetDouble("StartMD", true); } }
		public DateTime EndDate { get { return (DateTime)GetValue("EndDate", false); } set { SetValue("EndDate", value); } }
		public DateTime StartDate { get { return (DateTime)GetValue("StartDate", false); } set { SetValue("StartDate", value); } }
		/// <summary>
		/// End minus start in ticks; negative when the start is after the end.
		/// </summary>
		public TimeSpan TimeInterval { get { return new TimeSpan(EndDate.Ticks - StartDate.Ticks); } }

		public string OperatorReps { get { return GetAsString("OperatorReps"); } set { SetValue("OperatorReps", value); } }
		public string ContractorReps { get { return GetAsString("ContractorReps"); } set { SetValue("ContractorReps", value); } }

		public object GetProgress()
		{
			// Progress is the report-time hole depth minus the start depth, so it fails in the
			// same cases as GetStartMD.
			return DataAtReportTime.sHoleDepth - (double)GetStartMD();
		}

		//Calculation
		public int DaysOfWork { get { return (int)GetInt32("DaysOfWork", true); } }
		public double TotalCost { get { return (double)GetDouble("TotalCost", true); } }
		public double ChemicalsCost { get { return (double)GetDouble("ChemicalsCost", true); } }
		public double AdditionalCost { get { return (double)GetDouble("AdditionalCost", true); } }
		public double CumTotalCost { get { return (double)GetDouble("CumTotalCost", true); } }
		public object GetStartDate()
		{
			// A new report returns its EndDate, and the first report starts at midnight of its end
			// day. Otherwise the value is recomputed only after the data manager's modification
			// counter has moved past the cached one.
			if (Status == eObjectStatus.New)
				return EndDate;

			if (this == List.First)
				return EndDate.Date;

			if (startDateLC < DataManager.LastModification)
			{
				MudReport mr = List[Index - 1] as MudReport;
				// If the previous report ended at 12:00:00 on this report's end day, this one
				// starts at 12:00:01; otherwise it starts at midnight of its end day.
				if (mr.EndDate.Date == EndDate.Date)
					startDate = mr.EndDate.AddSeconds(1);
				else
					startDate = EndDate.Date;

				startDateLC = DataManager.LastModification;
			}

			return startDate;
		}

		//Calculation
		public System.Nullable<double> StartMD { get { return GetDouble("StartMD", false); } }
		public object GetStartMD()
		{
			// These checks guard the links the rest of the method dereferences.
			ObjectRSNotSpecifiedException.Check(DrillingIntervalLink);
			ObjectRSNotSpecifiedException.Check(DrillingInterval.HoleSizeLink);
			ObjectRSNotSpecifiedException.Check(DrillingInterval.WellSectionLink);

			// The start depth begins at the rig's RKB. A child section raises it to the section's
			// top MD, and a first section that is a conductor raises it to the conductor length.
			double startMD = AWD.Rig.sRKB;
			if (DrillingInterval.WellSection.ParentWellSection != null)
				startMD = Math.Max(DrillingInterval.WellSection.sTopMD, startMD);
			else if(AWD.Rig.IsFirstSectionConductor)
				startMD = Math.Max(AWD.Rig.RigFirstSection.sLength, startMD);

			// The nearest earlier report in the same section with a hole diameter at least this
			// large raises the depth to its report-time hole depth. For example, RKB 10 and such a
			// report at 1500 give 1500.
			for (int i = Index - 1; i >= 0; i--)
			{
				MudReport mr = List[i] as MudReport;
				if (mr.DrillingInterval.WellSection == DrillingInterval.WellSection &&
					mr.DrillingInterval.HoleSize.sDiameter >= DrillingInterval.HoleSize.sDiameter)
				{
					startMD = Math.Max(mr.DataAtReportTime.sHoleDepth, startMD);
					break;
				}
			}

			return startMD;
		}

		//Calculation
		public object GetChemicalsCost()
		{
			// Chemicals cost is the cost of used chemicals plus received muds, minus returned
			// muds, each summed over the whole list.
			return UsedChemicals.SumDouble("Cost", 0, UsedChemicals.Count - 1, true, false) + RecievedMuds.SumDouble("Cost", 0, RecievedMuds.Count - 1, true, false) - ReturnedMuds.SumDouble("Cost", 0, ReturnedMuds.Count - 1, true, false);
		}

		//Calculation
		public object GetAdditionalCost()
		{
			return AdditionalCosts.SumDouble("Cost", 0, AdditionalCosts.Count - 1, true, false);
		}

		//Calculation
		public object GetTotalCost()
		{
			// Total cost is the chemicals cost plus the additional cost.
			return (double)GetChemicalsCost() + (double)GetAdditionalCost();
		}

		//Calculation
		public object GetDaysOfWork()
		{
			// Days are counted from the list start up to and including this report, adding one at
			// each end-day change between neighbours. End days D, D, D+1 give the third report 2.
			int daysCount = 0;
			MudReport prev = null;
			foreach (MudReport mr in List)
			{
				if (prev == null || prev.EndDate.Date != mr.EndDate.Date)
					daysCount++;
				if (mr == this)
					break;
				prev = mr;
			}

			return daysCount;
		}

		//Calculation
		public object GetCumChemicalsCost()
		{
			// The running sum covers every report up to and including this one, because the break
			// comes after adding it.
			double cost = 0;
			foreach (MudReport mr in List)
			{
				cost += (double)mr.GetChemicalsCost();
				if (mr == this)
					break;
			}

			return cost;
		}

		//Calculation
		public object GetCumAdditionalCost()
		{
			// The cumulative additional cost follows the same pattern as the cumulative chemicals
			// cost, and includes this report.
			double cost = 0;
			foreach (MudReport mr in List)
			{
				cost += (double)mr.GetAdditionalCost();
				if (mr == this)
					break;
			}

			return cost;
		}

		//Calculation
		public object GetCumTotalCost()
		{
			// The cumulative total adds each report's chemicals and additional cost up to and
			// including this one.
			double cost = 0;
			foreach (MudReport mr in List)
			{
				cost += (double)mr.GetTotalCost();
				if (mr == this)
					break;
			}

			return cost;

		}
	}
}
