/*
 * Limits the technical representative to employees whose job-role link is the technical
 * representative role. The candidates are the employees of the representative office of the well
 * two owners above the report, and GetList returns null when that office is missing.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.Links
{
	[RealisationOf("MR_TechRepresentative")]
	public class MR_TechRepresentative : MudReportLink
	{
		#region ctor
		public MR_TechRepresentative(DMObject aOwner, RelationShip aDescriptor)
			: base(aOwner, aDescriptor) { }
		#endregion ctor

		#region Functions
		protected override bool InternalCanBeUsed(DMObject aObject)
		{
			return aObject.GetLink("Employee_JobRole").ObjectID == DMConstants.jr_TechnicalRepresentative;
		}

		public override DMObjectList GetList()
		{
			if ((this.MudReport.Owner.Owner as Well).RepresentativeOffice == null)
				return null;
			return (this.MudReport.Owner.Owner as Well).RepresentativeOffice.Employees;
		}
		#endregion Functions
	}
}
