/*
 * Requires a conductor's length to exceed the rig's RKB depth; rigs without a conductor pipe or a
 * positive RKB always pass.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.BusinessRules
{
	[RealisationOf("BR_RigFirstSection_ConductorLengthGreaterThanRKB")]
	public class BR_RigFirstSection_ConductorLengthGreaterThanRKB :BR_RigFirstSection
	{
		protected override bool DoCheck(RigFirstSection RFS)
		{
			if (!RFS.IsConductor || RFS.Rig.sRKB <= 0 || RFS.Pipe == null)
				return true;

			// Equal length and RKB fail the check.
			return RFS.sLength > RFS.Rig.sRKB;
		}

		protected override string DoGetMessage(string brName, RigFirstSection RFS)
		{
			return String.Format("The value of [{0}].[{1}] should be greate than the value of [{2}].[{3}]",
				RFS, RFS.AttributeName("Length"),
				RFS.Rig, RFS.Rig.AttributeName("RKB"));
		}
	}
}
