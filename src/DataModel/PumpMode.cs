/*
 * Computes pump output for one pump setting at a checkpoint. Volume per stroke comes from the
 * liner size, the pump model's rod diameter and stroke length, its pump type and action, and the
 * efficiency. Flow rate combines that volume with the stroke rate. Static helpers average volume
 * per stroke over a list, weighted by rate, and total the flow rate with or without boosters. The
 * PumpMode_Pump link offers the pumps of the checkpoint's rig and forbids one pump in two modes of
 * the same list.
 */
using System;
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using CalcLibrary;

namespace DataModel
{
	#region PumpMode
	[RealisationOf("PumpMode")]
	public class PumpMode : DMObject
	{
		#region domain objects
		public object GetActive()
		{
			// A mode is active whenever its rate is positive.
			return this.sRate > 0;		
		}

		public object GetFlowRate()
		{
			// Volume per stroke is divided by 1000 before being combined with the rate.
			return CalcLibrary.Pump.PumpOutPut((Double)GetVolumePerStroke() / 1000, sRate);
		}

		/// <summary>
		/// l
		/// </summary>
		public object GetVolumePerStroke()
		{
			// The pump, its model and the model's pump type and action must be set, or this throws before any
			// arithmetic.
			ObjectRSNotSpecifiedException.Check(this, "PumpMode_Pump");
			ObjectRSNotSpecifiedException.Check(Pump, "Pump_PumpModel");
			ObjectRSNotSpecifiedException.Check(Pump.PumpModel, "PumpModel_PumpType");
			ObjectRSNotSpecifiedException.Check(Pump.PumpModel, "PumpModel_PumpAction");
			
			Double eff = sEffeciency;
			// Liner and rod diameters are divided by 1000 and the stroke length by 100 before the
			// library call. The result is multiplied back by 1000.
			Double d = sLinerSize / 1000;
			Double dr = Pump.PumpModel.sRodDiameter / 1000;
			Double s = Pump.PumpModel.sStrokeLength / 100;
			// Any pump type other than duplex is treated as triplex, and any action other than
			// single as double.
			CalcLibrary.PumpType pt = Pump.PumpModel.PumpType.ID == DMConstants.pt_Duplex ? CalcLibrary.PumpType.Duplex : CalcLibrary.PumpType.Triplex;
			CalcLibrary.PumpAction pa = Pump.PumpModel.PumpAction.ID == DMConstants.pa_Single ? CalcLibrary.PumpAction.SingleAction : CalcLibrary.PumpAction.DoubleAction;

			return CalcLibrary.Pump.VolumePerStroke(d, s, dr, pt, pa, eff) * 1000;
		}
		#endregion

		#region properties
		public Pump Pump
		{
			get { return GetLink("PumpMode_Pump").Object as Pump; }
			set { GetLink("PumpMode_Pump").Object = value; }
		}

		public Double sRate	
		{
			get { return GetDouble("Rate", true).Value; }
			set { SetValue("Rate", value, true); }
		}

		public Double sPressure
		{
			get { return GetDouble("Pressure", true).Value; }
			set { SetValue("Pressure", value, true); }
		}

		public Double sFlowRate
		{
			get { return GetDouble("FlowRate", true).Value; }
		}

		public Double sLinerSize
		{
			get { return GetDouble("LinerSize", true).Value; }
			set { SetValue("LinerSize", value, true); }
		}

		public Double sEffeciency
		{
			get { return GetDouble("Effeciency", true).Value; }
			set { SetValue("Effeciency", value, true); }
		}

		public Checkpoint Checkpoint
		{
			get { return Owner as Checkpoint; }	
		}

		public Boolean Active
		{
			get { return GetBoolean("Active").Value; }
		}

		public Boolean Booster
		{
			get { return GetBoolean("Booster").Value; }
		}
		#endregion


		#region static
		public static Double GetVPS(DMObjectList aList)
		{
			Double qVPSn = 0;
			Double qSum = 0;
			foreach (PumpMode pump in aList)
			{
				// Modes with zero flow rate are skipped, and the rest give a rate-weighted mean.
				// Rates 60 and 40 with 20 and 10 per stroke give (1200+400)/100 = 16. When no mode
				// contributes a rate, the result is 0.
				if (pump.sFlowRate != 0)
				{
					qVPSn += pump.sRate * (Double)pump.GetVolumePerStroke();
					qSum += pump.sRate;
				}
			}
			if (qSum != 0)
			{
				return qVPSn /= qSum;	// л
			}
			return 0;
		}

		public static Double GetFR(DMObjectList aList, Boolean aWithBooster)
		{
			Double qFR = 0;
			foreach (PumpMode pump in aList)
			{
				// Boosters are excluded unless aWithBooster is set. Each included mode's flow rate
				// is recalculated here, so each one needs its pump, model, type and action set.
				if (aWithBooster || !pump.Booster)
					qFR += (Double)pump.GetFlowRate();
			}
			return qFR;
		}
		#endregion static

		#region constructors
		public PumpMode(DMObjectList aList) : base(aList) { }
		#endregion constructors
	}
	#endregion PumpMode
}

namespace DataModel.Links
{
	#region PumpMode_Pump
	/// <summary>
	/// Pump [Link]
	/// </summary>
	[RealisationOf("PumpMode_Pump")]
	public class PumpMode_Pump : DMLink
	{
		#region Methods
		public override DMObjectList GetList()
		{
			PumpMode pumpmode = Owner as PumpMode;

			// Returns null when any step from the mode to the rig is missing, so no pumps are
			// offered.
			if (pumpmode == null || pumpmode.Checkpoint == null || pumpmode.Checkpoint.AWD == null || pumpmode.Checkpoint.AWD.Rig == null)
				return null;
			
			return pumpmode.Checkpoint.AWD.Rig.Pumps;
		}


		protected override bool InternalCanBeUsed(DMObject aObject)
		{
			Pump pump = aObject as Pump;

			PumpMode pumpMode = Owner as PumpMode;

			if (pump != null && pumpMode != null)
			{
				// A pump already chosen by another mode in the same list is rejected. Null and
				// non-pump objects are accepted.
				foreach (PumpMode pMode in pumpMode.List)
				{
					if (pMode != pumpMode && pMode.Pump == pump)
						return false;
				}
			}

			return true;
		}
		#endregion

		#region constructors
		public PumpMode_Pump(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
		#endregion constructors
	}
	#endregion PumpMode_Pump
}
