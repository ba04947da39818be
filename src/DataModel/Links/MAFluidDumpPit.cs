/*
 * Pit link for a fluid dump that offers only pits which MudAction.GetPitStatus reports as Reserve
 * for the action owning this detail.
 */
using Kernel.Data;
using Kernel.Description;
using Kernel;

namespace DataModel.Links
{
	[RealisationOf("MAFluidDump_Pit")]
	public class MAFluidDumpPit : CustomPitLink
	{
		public MAFluidDumpPit(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) {}
		protected override bool InternalCanBeUsed(DMObject aObject)
		{
			return MudAction.GetPitStatus((aObject as Pit).Name, Owner.Owner as MudAction).ID == PitStatus.Reserve;
		}
	}
}
