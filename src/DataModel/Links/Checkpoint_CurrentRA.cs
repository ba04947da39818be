/*
 * Link whose target is computed rather than stored: RigActivity.Find picks the checkpoint's
 * current activity from AWD.RigActivities at the checkpoint's FullTime.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.Links
{
	[RealisationOf("Checkpoint_CurrentRA")]
	public class Checkpoint_CurrentRA : DMLink
	{
		public Checkpoint_CurrentRA(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor)
		{
		}

		protected override DMObject GetObject()
		{
			return RigActivity.Find(Owner.AWD.RigActivities, Owner.FullTime);
		}

		public Checkpoint Owner
		{
			get { return (base.Owner as Checkpoint); }
		}
	}
}
