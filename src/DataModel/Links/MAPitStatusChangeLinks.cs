/*
 * Link rules for a pit status change. The old status is not stored; it is derived from the pit
 * through the owning mud action. The new status is limited by the old one. Changing the pit
 * rechecks the new status against the rules.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.Links
{
    [RealisationOf("MAPitStatusChange_Pit")]
    public class MAPitStatusChangePit : CustomPitLink
    {
        public MAPitStatusChangePit(DMObject aOwner, RelationShip aDescriptor)
            : base(aOwner, aDescriptor)
        { }

        /// <summary>
        /// A new pit brings a different old status. Any new status already chosen is tested again
        /// through its own link's CanBeUsed and cleared if it no longer passes.
        /// </summary>
        protected override void OnLinkChanged(DMObject aOldValue)
        {
            if (Owner.NewStatus != null && (Owner.GetLink("MAPitStatusChange_NewStatus") as MAPitStatusChangeNewStatus).CanBeUsed(Owner.NewStatus) == false)
            {
                Owner.NewStatus = null;
            }
        }

        public new MAPitStatusChange Owner
        {
            get { return base.Owner as MAPitStatusChange; }
        }
    }

    [RealisationOf("MAPitStatusChange_NewStatus")]
    public class MAPitStatusChangeNewStatus : DMLink
    {
        public MAPitStatusChangeNewStatus(DMObject aOwner, RelationShip aDescriptor)
            : base(aOwner, aDescriptor)
        { }

        /// <summary>
        /// A pit must be set, and the candidate must differ from the old status. Nonactive is
        /// allowed only from Reserve. Active is allowed from anything but Nonactive. Any other
        /// status passes. For example, Reserve to Active passes and Nonactive to Active fails.
        /// </summary>
        protected override bool InternalCanBeUsed(DMObject aObject)
        {
            if (Owner.Pit != null && aObject != Owner.OldStatus)
            {
                if (aObject.ID == PitStatus.Nonactive)
                {
                    return Owner.OldStatus.ID == PitStatus.Reserve;
                }
                else if (aObject.ID == PitStatus.Active)
                {
                    return Owner.OldStatus.ID != PitStatus.Nonactive;
                }
                return true;
            }
            return false;
        }

        public new MAPitStatusChange Owner
        {
            get { return base.Owner as MAPitStatusChange; }
        }
    }

    [RealisationOf("MAPitStatusChange_OldStatus")]
    public class MAPitStatusChangeOldStatus : DMLink
    {
        public MAPitStatusChangeOldStatus(DMObject aOwner, RelationShip aDescriptor)
            : base(aOwner, aDescriptor)
        { }

        /// <summary>
        /// The old status is looked up each time from the pit's name in the owning MudAction, so it
        /// follows the action's data and is null while no pit is set.
        /// </summary>
        protected override DMObject GetObject()
        {
            Pit P = (Owner as MAPitStatusChange).Pit;
            if (P == null)
            {
                return null;
            }
            else
            {
                return MudAction.GetPitStatus(P.Name, Owner.Owner as MudAction);
            }
        }
    }
}
