/*
 * Lets the second mud engineer be any employee with the mud engineer role except the report's
 * current first engineer, compared by reference. Choices come from the well's representative
 * office, or null is returned when the well has none.
 */
using Kernel;
using Kernel.Description;
using Kernel.Data;


namespace DataModel.Links
{
	[RealisationOf("MR_SndMudEngineer")]
	public class MR_SndMudEngineer : MudReportLink
	{
		public MR_SndMudEngineer(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }

		protected override bool InternalCanBeUsed(DMObject aObject)
		{
			return aObject.GetLink("Employee_JobRole").ObjectID == DMConstants.jr_MudEngineer && !((object)MudReport.MudEngineer == (object)aObject);
		}


		public override DMObjectList GetList()
		{
			if ((MudReport.Owner.Owner as Well).RepresentativeOffice == null)
				return null;
			return (MudReport.Owner.Owner as Well).RepresentativeOffice.Employees;
		}
	}


}
