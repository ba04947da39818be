/*
 * Defines business rules over pipe sections. The base class resolves the data source to a
 * PipesSection, either directly or as the owner of a DMLink, and hands it to the virtual DoCheck
 * and DoGetMessage hooks. The IsUsedInColumn rule checks whether the section takes part in its
 * column, and builds a message naming the first reason it does not.
 */
using Kernel.Data;
using Kernel.Description;
using Kernel;

namespace DataModel.BusinessRules
{
	public class BR_PipesSection : CustomBusinessRule
	{
		#region constructors
		public BR_PipesSection() : base() { }
		#endregion constructors

		public virtual bool DoCheck(PipesSection PS)
		{
			return true;
		}

		public virtual string DoGetMessage(string brName, PipesSection PS)
		{
			return "";
		}

		public override bool Check(BusinessRule aBusinessRule, object aDataSource)
		{
			PipesSection section = aDataSource as PipesSection;
			section = section == null && aDataSource is DMLink ? (aDataSource as DMLink).Owner as PipesSection : section;

			if (section != null)
				return DoCheck(section);

			// A source that is neither a section nor a link owned by one cannot be checked, so it
			// raises an exception instead of passing.
			throw new BRCantBeApliedException(aBusinessRule, aDataSource);
		}

		public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
		{
			PipesSection section = aDataSource as PipesSection;
			section = section == null && aDataSource is DMLink ? (aDataSource as DMLink).Owner as PipesSection : section;

			// Unlike Check, no exception is raised here: a section that could not be resolved is
			// passed on as null.
			return DoGetMessage(aBusinessRule.Name, section);
		}
	}

	#region BR_PipesSection_IsUsedInColumn

	[RealisationOf("BR_PipesSection_IsUsedInColumn")]
	public class BR_PipesSection_IsUsedInColumn : BR_PipesSection
	{
		public override bool DoCheck(PipesSection PS)
		{
			return PS.IsUsedInColumn;
		}

		public override string DoGetMessage(string brName, PipesSection PS)
		{
			string reason = "";

			// Reasons are tested in the same order as the conditions of IsUsedInColumn, and only
			// the first failing one is reported. A non-empty Length indexer text is used as the
			// reason itself.
			if (PS.Pipe == null)
				reason = new ObjectRSNotSpecifiedException(PS, "PipesSection_Pipe").Message;
			else if (PS.Pipe.sODm <= 0)
				reason = PS.Pipe.AttributeBusinesRulleMessage("ODm", "BR_Pipe_ODm_GreaterThanZero");
			else if (PS.Pipe.sIDm <= 0)
				reason = PS.Pipe.AttributeBusinesRulleMessage("IDm", "BR_Pipe_IDm_GreaterThanZero");
			else if (PS.Pipe.sODm <= PS.Pipe.sIDm)
				reason = PS.Pipe.AttributeBusinesRulleMessage("ODm", "BR_Pipe_ODmGreaterThanIDm");
			else if (PS["Length"] != string.Empty)
				reason = PS["Length"];

			return string.Format("{0} '{1}' is not used in {2}.\n{3}", PS.Descriptor.Name, PS.Name, PS.ColumnPipe, reason);
		}
	}

	#endregion BR_PipesSection_IsUsedInColumn
}
