/*
 * Pit link for a fluid return. It accepts a pit only when MudAction reports its status as Reserve
 * for the action that owns this link's detail.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.Links {
    [RealisationOf("MAFluidReturn_Pit")]
    public class MAFluidReturnPit : CustomPitLink {
        public MAFluidReturnPit(DMObject aOwner, RelationShip aDescriptor)
            : base(aOwner, aDescriptor) { }

        protected override bool InternalCanBeUsed(DMObject aObject) {
            Pit pit = aObject as Pit;
            return MudAction.GetPitStatus(pit.Name, base.Owner.Owner as MudAction).ID
                     == PitStatus.Reserve;
        }
    }
}
