using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;
namespace DataModel.BusinessRules
{
	public class BR_FluidMaintenance : CustomBusinessRule
	{
		public virtual bool DoCheck(FluidMaintenance FM)
		{
			return true;
		}

		public virtual string DoGetMessage(string brName, FluidMaintenance FM)
		{
			return "";
		}

		public override bool Check(BusinessRule aBusinessRule, object aDataSource)
		{
			FluidMaintenance fm = aDataSource as FluidMaintenance;
			// A rule raised on a link is checked against the link's owner.
			if (fm == null && aDataSource is DMLink)
				fm = (aDataSource as DMLink).Owner as FluidMaintenance;
			if (fm != null)
				return DoCheck(fm);
			// A source that resolves to no FluidMaintenance is reported as not applicable rather
			// than as passing.
			throw new BRCantBeApliedException(aBusinessRule, aDataSource);
		}

		public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
		{
			FluidMaintenance fm = aDataSource as FluidMaintenance;
			if (fm == null && aDataSource is DMLink)
				fm = (aDataSource as DMLink).Owner as FluidMaintenance;
			// The fm passed on may be null, and the messages below then dereference it.
			return DoGetMessage(aBusinessRule.Name, fm);
		}
	}

	/// <summary>
	/// business rule, checking that FinalVolume is greater than zero
	/// </summary>
	[RealisationOf("BR_FluidMaintenance_FinalVolume_GreaterThanZero")]
	public class BR_FluidMaintenance_FinalVolume_GreaterThanZero : BR_FluidMaintenance
	{
		/// <summary>
		/// Do check business rule
		/// </summary>
		public override bool DoCheck(FluidMaintenance FM)
		{
			// An unset (null) final volume passes.
			return FM.sFinalVolume == null || FM.sFinalVolume > 0;
		}
		/// <summary>
		/// Get error message
		/// </summary>
		public override string DoGetMessage(string brName, FluidMaintenance FM)
		{
			return String.Format("The {0} of {1} should be greater than zero", FM.AttributeName("FinalVolume"), FM);
		}
	}

	/// <summary>
	/// business rule, checking that InitialVolume is not less than zero
	/// </summary>
	[RealisationOf("BR_FluidMaintenance_InitialVolume_NotLessThanZero")]
	public class BR_FluidMaintenance_InitialVolume_NotLessThanZero : BR_FluidMaintenance
	{
		/// <summary>
		/// Do check business rule
		/// </summary>
		public override bool DoCheck(FluidMaintenance FM)
		{
			return FM.sInitialVolume >= 0;
		}
		/// <summary>
		/// Get error message
		/// </summary>
		public override string DoGetMessage(string brName, FluidMaintenance FM)
		{
			return String.Format("The {0} of {1} should be not less than zero", FM.AttributeName("InitialVolume"), FM);
		}
	}

	/// <summary>
	/// business rule, checking that InitialDensity is not less than zero
	/// </summary>
	[RealisationOf("BR_FluidMaintenance_InitialDensity_NotLessThanZero")]
	public class BR_FluidMaintenance_InitialDensity_NotLessThanZero : BR_FluidMaintenance
	{
		/// <summary>
		/// Do check business rule
		/// </summary>
		public override bool DoCheck(FluidMaintenance FM)
		{
			return FM.sInitialDensity >= 0;
		}
		/// <summary>
		/// Get error message
		/// </summary>
		public override string DoGetMessage(string brName, FluidMaintenance FM)
		{
			return String.Format("The {0} of {1} should be not less than zero", FM.AttributeName("InitialDensity"), FM);
		}
	}

	/// <summary>
	/// business rule, checking that DesiredDensity is not less than zero
	/// </summary>
	[RealisationOf("BR_FluidMaintenance_DesiredDensity_NotLessThanZero")]
	public class BR_FluidMaintenance_DesiredDensity_NotLessThanZero : BR_FluidMaintenance
	{
		/// <summary>
		/// Do check business rule
		/// </summary>
		public override bool DoCheck(FluidMaintenance FM)
		{
			return FM.sDesiredDensity >= 0;
		}
		/// <summary>
		/// Get error message
		/// </summary>
		public override string DoGetMessage(string brName, FluidMaintenance FM)
		{
			return String.Format("The {0} of {1} should be not less than zero", FM.AttributeName("DesiredDensity"), FM);
		}
	}

	/// <summary>
	/// business rule, checking that AppliedVolume is not greater than FinalVolume
	/// </summary>
	[RealisationOf("BR_FluidMaintenance_AppliedVolume_LessThanFinalVolume")]
	public class BR_FluidMaintenance_AppliedVolume_LessThanFinalVolume : BR_FluidMaintenance
	{
		/// <summary>
		/// Do check business rule
		/// </summary>
		public override bool DoCheck(FluidMaintenance FM)
		{
			// An unset final volume passes, and any applied volume is accepted then.
			return FM.sFinalVolume == null || FM.sAppliedVolume <= FM.sFinalVolume;
		}
		/// <summary>
		/// Get error message
		/// </summary>
		public override string DoGetMessage(string brName, FluidMaintenance FM)
		{
			return String.Format("{0} of {1} should be not greater than {2}", FM.AttributeName("AppliedVolume"), FM,
				FM.AttributeName("FinalVolume"));
		}
	}

}
