/*
 * A timed calculation point inside a mud report that supplies the hydraulic and hole-cleaning
 * calculations. Its child lists (pump modes, mud properties, well construction, killsheet) and its
 * current rig activity link provide the inputs. The IWellConstructionOwner methods fill the pipe,
 * surface, profile and lithology lists of a well construction, and the two Execute methods fill
 * pressure-loss and hole-cleaning data for given section geometry. The Get* methods combine the
 * section results into totals, bit figures, ECDs and survey angles, and return object so that null
 * can mean not available. Most inputs come through the owning mud report, its drilling interval
 * and its well section, which several methods check first with ObjectRSNotSpecifiedException.
 */
namespace DataModel
{
	using System;
	using Kernel;
	using CalcLibrary.Hydraulic;
	using Kernel.Data;
	using Kernel.Description;
	using CalcLibrary;
	using Kernel.Lithology;
using CalcLibrary.WellDesign;
using CalcLibrary.WellSurvey;
using DataModel.Links;
using System.Collections.Generic;
using CalcLibrary.Extensions;
using Calculator = CalcLibrary.Hydraulic.Calculator;

/// <summary>
///Класс расчетной точки.
/// </summary>
	[RealisationOf("Checkpoint")]
	public class Checkpoint : DMObject, IWellConstructionOwner, IPressureLossCalculator, IHoleCleaningCalculator
	{
		public Checkpoint(DMObjectList aList) : base(aList)
		{
		}

		/// <summary>
		/// Flow rate from all pump modes with the riser flag off; the flag is the same one the
		/// Execute methods pass as aRiserAnnulas.
		/// </summary>
		public double GetFlowRate()
		{
			return PumpMode.GetFR(PumpsModes, false);
		}

	    /// <summary>
	    /// Standpipe pressure is the sum of sPressure over pump modes that are not boosters, e.g.
	    /// main pumps at 100 and 120 plus a booster give 220; with no pump modes the result is 0.
	    /// </summary>
	    public double GetSPPressure()
	    {
	        double pump;
	        pump = 0;
	        foreach (PumpMode pumpMode in PumpsModes)
	        {
	            if (!pumpMode.Booster)
	            {
	                pump += pumpMode.sPressure;
	            }
	        }
            return pump;
	    }

		/// <summary>
		/// Both TVD getters first require the report's drilling interval and well section, then ask
		/// the section for the TVD at hole depth or at bit depth.
		/// </summary>
		public object GetHoleTVD()
		{
			ObjectRSNotSpecifiedException.Check(MudReport, "MR_DrillingInterval");
			ObjectRSNotSpecifiedException.Check(MudReport.DrillingInterval.WellSectionLink);
			return MudReport.DrillingInterval.WellSection.GetTVD(this.sHoleDepth, true);
		}

		public object GetBitTVD()
		{
			ObjectRSNotSpecifiedException.Check(MudReport, "MR_DrillingInterval");
			ObjectRSNotSpecifiedException.Check(MudReport.DrillingInterval.WellSectionLink);
			return MudReport.DrillingInterval.WellSection.GetTVD(sBitDepth, true);
		}

		/// <summary>
		/// Sums surface, drill string, annulus and bit losses plus the stored sDEqPressureLoss;
		/// each getter returns a boxed double, so the casts unbox.
		/// </summary>
		public object GetTotalPressureLoss()
		{
			return (double)GetSEPressureLoss() + 
				(double)GetDSPressureLoss() + 
				(double)GetASPressureLoss() + 
				(double)this.GetBitPressureLoss() + 
				(double)sDEqPressureLoss;
		}

		public object GetSEPressureLoss()
		{
			// PLData.PressureLoss over the list for the given relation code may give null, which
			// maps to 0 so the total can still be added; the conditional's 0 becomes a double,
			// which keeps the unboxing casts valid.
			double? ds = (double?)PLData.PressureLoss(this.WellConstruction.SurfaceEquipment,  "SS_PLData");
			return ds.HasValue ? ds.Value : 0;
		}

		public object GetDSPressureLoss()
		{
			double? ds = (double?)PLData.PressureLoss(this.WellConstruction.PipeSections, "PS_PLData");
			return ds.HasValue ? ds.Value : 0;
		}

		public object GetASPressureLoss()
		{
			double? ds = (double?)PLData.PressureLoss(this.WellConstruction.AnnularSections, "AS_PLData");
			return ds.HasValue ? ds.Value : 0;
		}

        /// <summary>
        /// Bit loss needs mud properties, a current activity with a bit run, and a positive TFA;
        /// otherwise the result is 0.0, so the total and the percentages can still be computed.
        /// </summary>
        public object GetBitPressureLoss()
        {
            var activity = CurrentActivity;

            if (MudProperties != null && activity != null && activity.BitRun != null && activity.BitRun.Bit.sTFA > 0)
            {
                return Calculator.Bit.PressureLoss(activity.BitRun.Bit.sTFA, this.sFlowRate,
                    MudProperties.MudWeight);
            }
            return 0.0;
        }

        /// <summary>
        /// Доля перепада давления на долоте
        /// </summary>
        public object GetPercentageOnBit()
        {
            // The bit's share of the total loss, e.g. a bit loss of 600 in a total of 2000 gives
            // 30; the result is null when the total is not positive, which avoids dividing by
            // zero.
            double pl = (double)GetBitPressureLoss();
            if ((double)GetTotalPressureLoss() > 0)
                return  pl / (double)GetTotalPressureLoss() * 100;
            return null;
        }

        public object GetNozzlesVelocity()
        {
            // Returns null, not zero, when there is no current activity or bit run; a zero TFA
            // throws instead.
            var currentActivity = CurrentActivity;
            if (currentActivity != null && currentActivity.BitRun != null)
            {

                // A zero TFA has no nozzle velocity.
                if (currentActivity.BitRun.Bit.sTFA == 0)
                {
                    throw new ObjectCustomException(currentActivity.BitRun,
                                              "TFA of current run eqaul 0.0");
                }
                return Calculator.GetVelocity(sFlowRate, currentActivity.BitRun.Bit.sTFA/1000000)/60;
            }
            return null;
        }

        public object GetImpactForce()
        {
            // Needs mud properties as well as a bit run; unlike GetBitPressureLoss, which gives 0
            // for a zero TFA, this throws.
            var currentActivity = CurrentActivity;
            if (currentActivity != null && currentActivity.BitRun != null && MudProperties != null)
            {
                if (currentActivity.BitRun.Bit.sTFA == 0)
                {
                    throw new ObjectCustomException(currentActivity.BitRun,
                                              "TFA of current run eqaul 0.0");
                }
                return Calculator.Bit.JetImpactForce(sFlowRate, MudProperties.MudWeight,
                                                            currentActivity.BitRun.Bit.sTFA);
            }
            return null;
        }

        public object GetBitHP()
        {
            // Bit power and system power use the same flow rate, with the bit loss and the total
            // loss respectively.
            return Calculator.GetHydraulicPower(this.sFlowRate, (double)GetBitPressureLoss());
        }

        public object GetSystemHP()
        {
            return Calculator.GetHydraulicPower(this.sFlowRate, (double)GetTotalPressureLoss());
        }

        public object GetHPBitPercentage()
        {
            // Returns 0.0, not null as GetPercentageOnBit does, when system power is not positive.
            if ((double)GetSystemHP() > 0)
                return (double)GetBitHP() / (double)GetSystemHP() * 100;
            return 0.0;
        }

        public object GetBitHPPA()
        {
            // Requires a drilling interval, a hole size and a Diameter above 0.0, then divides bit
            // power by the disk area for sDiameter/1000.
            ObjectRSNotSpecifiedException.Check(MudReport.DrillingIntervalLink);
            ObjectRSNotSpecifiedException.Check(MudReport.DrillingInterval.HoleSizeLink);
            ObjectValueOutOfBoundsException.Check(MudReport.DrillingInterval.HoleSize, "Diameter", 0.0);
            return (double)GetBitHP() / CalcLibrary.Area.Disk(MudReport.DrillingInterval.HoleSize.sDiameter / 1000);
        }

        public object GetBottomECD()
        {
            // ECD of the last annular section, or null when there are no annular sections.
            if (this.WellConstruction.AnnularSections.Last != null)
            {
                return (this.WellConstruction.AnnularSections.Last as AnnularSection).sECD;
            }

            return null;
        }

        public object GetShoeECD()
        {
            object result = null;
            // Each section that is not a conductor overwrites the result, so it holds the last
            // such section in list order, or null if every section is a conductor or the list is
            // empty.
            foreach (AnnularSection a in this.WellConstruction.AnnularSections)
            {
                if (a.HoleType != HoleTypes.Conductor)
                {
                    result = a.sECD;
                }
            }

            return result;
        }

        public object GetAngle()
        {
            ObjectRSNotSpecifiedException.Check((Owner as MudReport).DrillingIntervalLink);
            ObjectRSNotSpecifiedException.Check((Owner as MudReport).DrillingInterval.WellSectionLink);
            // Interpolates a survey at hole depth from the well section's deviations; GetAzimuth
            // repeats the same interpolation and returns the other angle.
            var survey = new CalcLibrary.WellSurvey.Survey() { Depth = sHoleDepth };
            CalcLibrary.WellSurvey.Calculator.CalcIntermediatePoint((Owner as MudReport).DrillingInterval.WellSection.Deviations, survey);
            return survey.Angle;
        }

        public object GetAzimuth()
        {
            ObjectRSNotSpecifiedException.Check((Owner as MudReport).DrillingIntervalLink);
            ObjectRSNotSpecifiedException.Check((Owner as MudReport).DrillingInterval.WellSectionLink);
            var survey = new CalcLibrary.WellSurvey.Survey() { Depth = sHoleDepth };
            CalcLibrary.WellSurvey.Calculator.CalcIntermediatePoint((Owner as MudReport).DrillingInterval.WellSection.Deviations, survey);
            return survey.Azimuth;
        }

		/// <summary>
		/// First child of the killsheet relation, or null when there is none; AddKillsheet creates
		/// a killsheet only while this is null.
		/// </summary>
		public Killsheet Killsheet { get { return Childs("Checkpoint_Killsheet").First as Killsheet; } }
		public DMObjectList PumpsModes { get { return Childs("Checkpoint_PumpsModes"); } }
		/// <summary>
		/// Свойства бурового раствора
		/// </summary>
		public MudProperties MudProperties{ get { return Childs("Checkpoint_MudProperties").First as MudProperties; } }
		/// <summary>
		/// Свойства скважины
		/// </summary>
		public WellConstruction WellConstruction{ get { return Childs("Checkpoint_WellConstruction").First as WellConstruction; } }
		/// <summary>
		/// AWD is null when there is no owning mud report, and MudReport is null when the owner is
		/// some other object.
		/// </summary>
		public AWD AWD { get { if (MudReport == null) return null; return MudReport.AWD; } }
		public MudReport MudReport {get {return (Owner as MudReport);} }

		/// <summary>
		/// Время расчетной точки
		/// </summary>
		public TimeSpan Time{get{return (TimeSpan)GetValue("Time");} set{SetValue("Time", value);}}

		/// <summary>
		/// Забой
		/// </summary>
		public double HoleDepth { get { return GetDouble("HoleDepth").Value; } }
		/// <summary>
		/// Глубина по вертикали
		/// </summary>
		public double HoleTVD { get { return GetDouble("HoleTVD").Value; } }


		/// <summary>
		/// Забой
		/// </summary>
		public double sHoleDepth { get { return GetDouble("HoleDepth", true).Value; } set { SetValue("HoleDepth", value, true); } }
		/// <summary>
		/// Глубина долота
		/// </summary>
		public double sBitDepth { get { return GetDouble("BitDepth", true).Value; } set { SetValue("BitDepth", value, true); } }
		/// <summary>
		/// Скорость потока
		/// </summary>
		public double sFlowRate { get { return GetDouble("FlowRate", true).Value; } set { SetValue("FlowRate", value, true); } }
		
		/// <summary>
		/// Механическая скорость проходки
		/// </summary>
		public double sROP { get { return GetDouble("ROP", true).Value; } set { SetValue("ROP", value, true); } }
		/// <summary>
		/// Stored extra pressure loss, added unchanged into GetTotalPressureLoss.
		/// </summary>
		public double sDEqPressureLoss { get { return GetDouble("DEqPressureLoss", true).Value; } set { SetValue("DEqPressureLoss", value, true); } }

		/// <summary>
		/// Текущая работа
		/// </summary>
		public RigActivity CurrentActivity
		{
			get
			{
				// The Checkpoint_CurrentRA link works out this activity from FullTime; it is not
				// stored.
				return GetLink("Checkpoint_CurrentRA").Object as RigActivity;
			}
		}

		/// <summary>
		/// Получить вычисляемое свойство.
		/// </summary>
        public override object GetSourceValue(int aIndex, bool aCatchError)
		{
			// For a checkpoint in the MudReport_DataAtReportTime list, attribute index 0 returns
			// the report's end time of day.
			if (aIndex == 0 && List.Descriptor.Code.Equals("MudReport_DataAtReportTime"))
				return MudReport.EndDate.TimeOfDay;
			// Bit depth is capped at hole depth, e.g. a stored 2510 with a hole depth of 2500
			// reads 2500; it reads 0.0 when there is no current activity.
			if (Descriptor.Attributes[aIndex].Code.Equals("BitDepth"))
			{
				if (CurrentActivity != null)
				{
					return Math.Min((double)base.GetSourceValue(aIndex, aCatchError), sHoleDepth);
                }
                return 0.0;
			}
            // Other attributes are read with aCatchError set to true, whatever the caller passed.
            return base.GetSourceValue(aIndex, true);
		}
		
		public override object CalculateSource(Kernel.Description.Attribute aAttribute, object aValue)
		{
			object res = base.CalculateSource(aAttribute, aValue);
			if (((CustomDescription)aAttribute).Code.Equals("Time") && res is TimeSpan)
			{
				TimeSpan tm = (TimeSpan)res;
				// Rebuilds the value from hours, minutes and seconds only, so days and fractions
				// of a second are dropped, e.g. 1.02:03:04.5 becomes 02:03:04.
				res = new TimeSpan(tm.Hours, tm.Minutes, tm.Seconds);
			}
			return res;
		}

		public DateTime FullTime
		{
			get
			{
				// Adds the checkpoint time to the report's start date, so for a report that spans
				// midnight, 02:00 still falls on the start date.
				DateTime st = MudReport.StartDate;
				return st.Date + Time;
			}
		}

		protected override void CopyComplite(DMObject aSource)
		{
		    // After a copy, Time is set one second after the Time of the list's last checkpoint,
		    // unless that checkpoint is already at 23:59:59.
		    Checkpoint chp = (List.Last as Checkpoint);
            if (chp.Time < new TimeSpan(23, 59, 59))
            {
                Time = chp.Time + new TimeSpan(0, 0, 1);
            }
		}

		public void AddKillsheet()
		{
			if (Killsheet == null)
				Childs("Checkpoint_Killsheet").New();
		}

		public void RemoveKillsheet()
		{
			if (Killsheet != null)
				Killsheet.Delete();
		}

		#region IWellConstructionOwner Members

		public void FillWCDetails(CalcLibrary.WellDesign.WellConstruction aWC)
		{
			// Any checkpoint other than the report-time one must be earlier than it; then AWD
			// fills well construction details for the well section at FullTime.
			if (this != MudReport.DataAtReportTime && Time >= MudReport.DataAtReportTime.Time)
				throw new ObjectCustomException(this, "Time must be early then Mud report close time");
			ObjectRSNotSpecifiedException.Check(MudReport.DrillingIntervalLink);
			ObjectRSNotSpecifiedException.Check(MudReport.DrillingInterval.WellSectionLink);
			AWD.FillWCDetail(aWC, MudReport.DrillingInterval.WellSection, FullTime, true);
		}

		public void FillPipeSections(DMCalcObjectList aList)
		{
            // Pipe length is the smaller of bit depth and hole depth, and at 0 or less nothing is
            // added.
            double l = Math.Min(sBitDepth, sHoleDepth);
            if (l <= 0)
                return;
            RigActivity ra = CurrentActivity;
			if (ra != null)
			{
				if (ra.BitRun != null)
				{
					PipesSection.ReadData(ra.BitRun.DrillString.PipeSections, aList, l);
					// If the drill string is shorter than l, the first section is lengthened by
					// the gap, e.g. l of 3000 with sections summing to 2950 adds 50 to the first
					// section.
					double er = l - aList.SumDouble("Length");
					if (er > 0 && aList.First != null)
						(aList.First as PipesSection).sLength += er;
				}
				// Casing is included only while cementing has not started by FullTime and the
				// activity has not ended by then.
				if (ra.RunCasing != null && (!ra.RunCasing.CementingStartDate.HasValue ||
                    ra.RunCasing.CementingStartDate.Value > FullTime) 
                    && (!ra.EndDate.HasValue || ra.EndDate.Value > FullTime))
				{
					PipesSection.ReadData(ra.RunCasing.CasingString.PipesSections, aList, l);
					// Any depth left below the casing string is filled with setting pipe, whose
					// length must equal the casing top MD when that top is positive.
					l = l - ra.RunCasing.CasingString.sLength;
					if (l > 0)
					{
                        if (ra.RunCasing.CasingString.sMDTop > 0 &&
                            ra.RunCasing.SettingPipe.sLength != ra.RunCasing.CasingString.sMDTop)
                        {
                            throw new ObjectCustomException(ra.RunCasing,
                                                            "Setting Pipe Length must be equal Casing String Top MD");
                        }
						PipesSection.ReadData(ra.RunCasing.SettingPipe.PipeSections, aList, l);
					}
				}
				if (ra.CementPlug != null)
				{
					// Cement plug pipe reaches at most the plug's top MD, or the remaining l when
					// that is smaller; l may already be reduced by the casing string.
					PipesSection.ReadData(ra.CementPlug.PipesSections, aList, Math.Min(l, ra.CementPlug.sTopMD));
				}
			}
		}

		public void FillSurfaceEquipment(DMCalcObjectList aList)
		{
			RSE rse = AWD.Rig.RSE;
			// Four surface sections in fixed order 0 to 3, each built from an ID and length pair
			// of the rig's RSE.
			SurfaceSection.Add(aList, 0, rse.sStandPipeID, rse.sStandPipeLength);
			SurfaceSection.Add(aList, 1, rse.sHoseID, rse.sHoseLength);
			SurfaceSection.Add(aList, 2, rse.sSwivelID, rse.sSwivelLength);
			SurfaceSection.Add(aList, 3, rse.sKellyID, rse.sKellyLength);
		}

		/// <summary>
		/// The surveys of the drilling interval's section down to hole depth, its parents' first.
		/// </summary>
		public void FillProfile(DMCalcObjectList aList)
		{
			ObjectRSNotSpecifiedException.Check(MudReport.DrillingIntervalLink);
			ObjectRSNotSpecifiedException.Check(MudReport.DrillingInterval.WellSectionLink);
			AddProfile(aList, MudReport.DrillingInterval.WellSection, sHoleDepth);
		}

		static void AddProfile(DMObjectList aList, WellSection aSection, double aBottom)
		{
			// Parent surveys go in first, cut at this section's top MD.
			if (aSection.ParentWellSection != null)
				AddProfile(aList, aSection.ParentWellSection, Math.Min(aSection.sTopMD, aBottom));
			foreach (Deviation d in aSection.Deviations)
				if (d.sMD <= aBottom && (aList.Last == null || d.sMD > (aList.Last as Deviation).sMD))
				{
					// A copied point moves on the grid; the profile keeps the survey's depth.
					Deviation point = aList.New() as Deviation;
					d.CopyTo(point, false);
					point.sMD = d.sMD;
				}
		}

		public void FillVolumeAccounting(DMCalcObjectList aList)
		{
		}

		public double GetTVD(double aDepth)
		{
			ObjectRSNotSpecifiedException.Check(MudReport.DrillingIntervalLink);
			ObjectRSNotSpecifiedException.Check(MudReport.DrillingInterval.WellSectionLink);
			return MudReport.DrillingInterval.WellSection.GetTVD(aDepth, true);
		}

		public double OpenHoleWashout
		{
			// Washout comes from the mud report, and RKB and sea depth come from the rig; all
			// three assume that AWD and MudReport are set.
			get { return MudReport.sWashout; }
		}

		public double RKB
		{
			get { return AWD.Rig.sRKB; }
		}

		public double SeaDepth
		{
			get { return AWD.Rig.sWaterDepth; }
		}
		#endregion

		public void FillLithology(DMCalcObjectList aList)
		{
			ObjectRSNotSpecifiedException.Check(MudReport.DrillingIntervalLink);
			ObjectRSNotSpecifiedException.Check(MudReport.DrillingInterval.WellSectionLink);
			// Adds the lithology of the drilling interval's well section down to hole depth.
			MudReport.DrillingInterval.WellSection.AddLithology(aList, sHoleDepth);
        }
        #region IPressureLossCalculator Members

	    public void Execute(double aOD, double aID, double aLength, bool aRiserAnnulas, PLData aPLData)
	    {
	        // Without mud properties, aPLData is left unchanged.
	        if (MudProperties != null)
	        {
	            // The pump flow rate for riser or non-riser sections sets the velocity, which is
	            // stored first and then fed into the model chosen by MudProperties.Model.
	            double flowRate = PumpMode.GetFR(PumpsModes, aRiserAnnulas);
                aPLData.sVelocity = CalcLibrary.AnnularSection.Velocity(aOD, aID, flowRate);
	            var model = Calculator.GetMethod(this.MudProperties.Model);
	            // When no model matches, only the velocity is set.
	            if (null != model)
	            {
	                var res = model.PressureLoss(aOD, aID, this.MudProperties.MudWeight,
	                                             (IRPMData) this.MudProperties.MudRheology, aPLData.sVelocity.Value);
	                aPLData.sCriticalFlowRate = CalcLibrary.AnnularSection.FlowRate(aOD, aID, res.CriticalVelocity);
	                aPLData.sCriticalVelocity = res.CriticalVelocity;
	                // The section loss is the gradient times aLength, e.g. a gradient of 0.5 over
	                // a length of 200 gives 100.
	                aPLData.sPressureLoss = res.PLGradient*aLength;
	                aPLData.sReinoldsNumber = Math.Round(res.ReinoldsNumber);
	                aPLData.FlowType = (byte) res.FlowType;
	            }
	        }
	    }

	    #endregion

		#region IHoleCleaningCalculator Members

		public void Execute(double aOD, double aID, bool aRiserAnnulas, HCData aHCData)
		{
			if (MudProperties != null)
			{
				double fr = PumpMode.GetFR(PumpsModes, aRiserAnnulas);
                
                // Slip velocity needs both DSSG, which is multiplied by 1000, and sDSSize;
                // otherwise it is 0.
                if ((this.MudProperties.DSSG != null) && (this.MudProperties.sDSSize != null))
                    aHCData.sSlipVelocity =
                        CalcLibrary.HoleCleaning.Calculator.GetSettlingVelocity(this.MudProperties.MudWeight,
                                                            this.MudProperties.MudRheology.R100,
                                                            this.MudProperties.MudRheology.R3,
                                                            this.MudProperties.sDSSize.Value,
                                                            this.MudProperties.DSSG.Value*1000);
                else
                    aHCData.sSlipVelocity = 0;
			    if (aHCData.sSlipVelocity != null)
					aHCData.sTransportEff = CalcLibrary.HoleCleaning.Calculator.TransportEffeciency(
						CalcLibrary.AnnularSection.Velocity(aOD, aID, fr), aHCData.sSlipVelocity.Value);
				if (aHCData.sTransportEff != null)
					aHCData.sCuttVolume = CalcLibrary.HoleCleaning.Calculator.GetCuttingConcentration(sROP, aOD, fr, 
						aHCData.sTransportEff.Value);
				// Mud weight with cuttings is set to the plain mud weight.
				aHCData.sMWWithCuttings = this.MudProperties.MudWeight;
				// CCI is computed only for a positive mud weight with R600 between R300 and
				// 2×R300, e.g. R600 of 50 with R300 of 30 qualifies but R600 of 60 with R300 of 30
				// does not.
				if (this.MudProperties.MudWeight > 0 && this.MudProperties.MudRheology.R600 > this.MudProperties.MudRheology.R300 &&
				    this.MudProperties.MudRheology.R300*2 > this.MudProperties.MudRheology.R600)
				{
					aHCData.sCCI = CalcLibrary.HoleCleaning.Calculator.GetCCI(CalcLibrary.AnnularSection.Velocity(aOD, aID, sFlowRate), 
						this.MudProperties.MudWeight,
						this.MudProperties.MudRheology.R600, this.MudProperties.MudRheology.R300);
				}
			}
		}
		#endregion
	}
}
