/*
 * Restricts the report's primary mud engineer to employees whose job-role link is the mud engineer
 * role, offered from the representative office of the well two owners above the report. When the
 * engineer changes, the second-engineer link is tested with CanBeUsed and its object is cleared
 * when that test fails.
 */
using System;

using Kernel;
using Kernel.Description;
using Kernel.Data;


namespace DataModel.Links
{
	[RealisationOf("MR_MudEngineer")]
	public class MR_MudEngineer : MudReportLink
	{
		public MR_MudEngineer(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }

		protected override bool InternalCanBeUsed(DMObject aObject)
		{
			return aObject.GetLink("Employee_JobRole").ObjectID == DMConstants.jr_MudEngineer;
		}

		protected override void OnLinkChanged(DMObject aOldValue)
		{
			if (!Owner.GetLink("MR_SndMudEngineer").CanBeUsed(Object))
				Owner.GetLink("MR_SndMudEngineer").Object = null;
		}

		public override DMObjectList GetList()
		{
			// With no representative office there is no employee list, and null is returned.
			if ((MudReport.Owner.Owner as Well).RepresentativeOffice == null)
				return null;
			return (MudReport.Owner.Owner as Well).RepresentativeOffice.Employees;
		}

		public MudReport Owner { get { return base.Owner as MudReport; } }
	}


}
