/*
 * Stores a mud action's type-specific data in one child detail object. ActionType indexes the
 * details table of relation codes, and the detail sits in the relation for the current type.
 * Changing the type deletes the old detail and creates one in the new relation, and filling a new
 * action creates its detail. GetPitStatus replays pit status changes to find a pit's status at a
 * given action. CustomActionDetail is the base for detail objects, with empty hooks for
 * contributing to circulation, inventory, cost, volume and mud lists.
 */
using System;
using System.Collections.Generic;
using Kernel.Data;
using Kernel.Description;
using Kernel;

namespace DataModel
{
    [RealisationOf("MudAction")]
    public class MudAction : DMObject
    {
        public MudAction(DMObjectList aList)
            : base(aList)
        {
        }

        protected override void OnValueChange(Kernel.Description.Attribute aAttribute, object aOldValue)
        {
            // The old value arrives boxed as a byte. The old detail is deleted before the new
            // relation is filled, so the action keeps a detail only in the relation of its current
            // type.
            if (aAttribute.Code.Equals("ActionType"))
            {
                if (Childs(details[(byte)aOldValue]).First != null) Childs(details[(byte)aOldValue]).First.Delete();
                if (Childs(details[ActionType]).First == null) Childs(details[ActionType]).New();
            }
        }

        /// <summary>
        /// Must stay within 0–7, the indices of the details table, or every lookup through details
        /// throws IndexOutOfRangeException.
        /// </summary>
        public byte ActionType
        {
            get { return (byte)GetByte("ActionType", true); }
            set { SetValue("ActionType", value); }
        }

        public CustomActionDetail Detail
        {
            get { return Childs(details[ActionType]).First as CustomActionDetail; }
        }

        public object GetName()
        {
            return Detail.GetName();
        }

        protected override void InternalFillNew()
        {
            if (Childs(details[ActionType]).First == null)
                Childs(details[ActionType]).New();
        }

        /// <summary>
        /// Order matters: ActionType is an index into this array, and GetPitStatus relies on index
        /// 1 being the pit-status-change relation.
        /// </summary>
        private static string[] details = new string[]
        {
            "MudAction_FluidPreparation",
            "MudAction_PitStatusChange",
            "MudAction_FluidReceive",
            "MudAction_FluidTransfere",
            "MudAction_FluidLosses",
            "MudAction_FluidDump",
            "MudAction_FluidGain",
            "MudAction_FluidReturn"
        };

        /// <summary>
        /// The starting status comes from the rig's pits when the action's owner is first in its
        /// list, and otherwise from the circulation data of the previous mud report. Earlier pit
        /// status changes in the same action list then override it in order, so the last one before
        /// aAction wins. For example, with start status X and the changes A→Y and B→Z before the
        /// action, pit A gives Y.
        /// </summary>
        public static PitStatus GetPitStatus(string aPitName, MudAction aAction)
        {
            PitStatus theStatus = null;

            if (aAction.Owner.Index == 0)
            {
                AWD awd = aAction.GetParent("AWD") as AWD;
                theStatus = Pit.Find(awd.Rig.Pits, aPitName).PitStatus;
            }
            else
            {
                CirculationSystem theCS = (aAction.Owner.List[aAction.Owner.Index - 1] as MudReport).Childs("MudReport_CirculationData").First as CirculationSystem;
                theStatus = Pit.Find(theCS.Pits, aPitName).PitStatus;
            }

            foreach (MudAction theItem in aAction.List)
            {
                if (theItem == aAction)
                    break;

                if (theItem.ActionType == 1 &&
                    (theItem.Detail as MAPitStatusChange).Pit != null &&
                    (theItem.Detail as MAPitStatusChange).Pit.Name == aPitName)
                    theStatus = (theItem.Detail as MAPitStatusChange).NewStatus;
            }

            return theStatus;
        }

        /// <summary>
        /// A product can be linked only if the price source found for this action has a non-empty
        /// alias for it; other objects follow the base rule.
        /// </summary>
        protected override bool CanBeUsed(DMLink aLink, DMObject aObject)
        {
            return (aObject is Product) ?
                ProductPriceSource.FindAlias(ProductPriceSource.Find(this), aObject as Product) != String.Empty :
                base.CanBeUsed(aLink, aObject);
        }
    }

    public class CustomActionDetail : DMObject
    {
        public CustomActionDetail(DMObjectList aList)
            : base(aList)
        {
        }

        public new MudAction Owner
        {
            get { return base.Owner as MudAction; }
        }

        /// <summary>
        /// Each hook is empty here, so a detail type that doesn't override one adds nothing to that
        /// target.
        /// </summary>
        public virtual void ApplyToCS(CirculationSystem aSystem)
        { 
        }

        public virtual void AddToInventory(DMObjectList aInventory)
        {
        }

        public virtual void AddToProductsCost(DMObjectList aProductsCost)
        {
        }

        public virtual void AddToVolumeAccounting(VolumeAccounting aVolumeAccounting)
        {
        }

        public virtual void AddToReceivedMuds(DMObjectList aRecievedMuds)
        {
        }

        public virtual void AddToReturnedMuds(DMObjectList aReturnedMuds)
        {
        }

        /// <summary>
        /// Defaults to the name of the descriptor of the list that holds the detail.
        /// </summary>
        public virtual string GetName()
        {
            return List.Descriptor.Name;
        }
    }
}
