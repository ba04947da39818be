/*
 * Business rules for contingency materials. The base rule resolves the ContingencyMaterial being
 * checked and hands it to the virtual DoCheck and DoGetMessage hooks. Each derived rule overrides
 * those hooks and is bound to a named rule through RealisationOf.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Messages;

namespace DataModel.BusinessRules
{
	public class BR_ContingencyMaterial : CustomBusinessRule
	{
		public virtual bool DoCheck(ContingencyMaterial CM) { return true; }
		public virtual string DoGetMessage(string brName, ContingencyMaterial CM) { return ""; }

		/// <summary>
		/// Accepts either the material itself or a DMLink owned by one. Any other source throws
		/// BRCantBeApliedException instead of returning a result.
		/// </summary>
		public override bool Check(BusinessRule aBusinessRule, object aDataSource)
		{
			ContingencyMaterial CM = aDataSource as ContingencyMaterial;
			CM = (CM == null && aDataSource is DMLink) ? (aDataSource as DMLink).Owner as ContingencyMaterial : CM;
			if (CM != null)
				return DoCheck(CM);
			else
				throw new BRCantBeApliedException(aBusinessRule, aDataSource);
		}

		/// <summary>
		/// Resolves the material the same way as Check, but does not throw. Whatever the resolution
		/// gives, null included, goes to DoGetMessage.
		/// </summary>
		public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
		{
			ContingencyMaterial CM = aDataSource as ContingencyMaterial;
			CM = (CM == null && aDataSource is DMLink) ? (aDataSource as DMLink).Owner as ContingencyMaterial : CM;
			return DoGetMessage(aBusinessRule.Name, CM);
		}
	}

	[RealisationOf("BR_ContingencyMaterial_Usage_NotLessThanZero")]
	public class BR_ContingencyMaterial_Usage_NotLessThanZero : BR_ContingencyMaterial
	{
		public override bool DoCheck(ContingencyMaterial CM)
		{
			// Zero passes; only a negative usage fails.
			return CM.sUsage >= 0;
		}

		public override string DoGetMessage(string brName, ContingencyMaterial CM)
		{
			return string.Format("The {0} of {1} '{2}' should be not less than zero", CM.AttributeName("Usage"), CM, CM.Name);
		}
	}

	[RealisationOf("BR_ContingencyMaterial_MaxConc_NotLessThanMinConc")]
	public class BR_ContingencyMaterial_MaxConc_NotLessThanMinConc : BR_ContingencyMaterial
	{
		/// <summary>
		/// Passes when either bound is missing, so only two set values are compared. Equal bounds
		/// pass.
		/// </summary>
		public override bool DoCheck(ContingencyMaterial CM)
		{
			if (!CM.sMinConc.HasValue || !CM.sMaxConc.HasValue) return true;
			return (CM.sMaxConc.Value >= CM.sMinConc.Value);
		}

		public override string DoGetMessage(string brName, ContingencyMaterial CM)
		{
			return string.Format("{0} of {1} should be not less than {2}", CM.AttributeName("MaxConc"), CM, CM.AttributeName("MinConc"));
		}

	}
}
