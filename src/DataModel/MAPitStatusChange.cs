/*
 * A mud action detail that moves one pit between the Active, Reserve and Nonactive statuses and
 * applies that move to a circulation system. It uses the pit and new-status links. Applying it
 * moves volume, capacity, cost, products and held volume according to which transition it is.
 */
using System;
using System.Linq;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
    [RealisationOf("MAPitStatusChange")]
    public class MAPitStatusChange : CustomActionDetail
    {
        public MAPitStatusChange(DMObjectList aList)
            : base(aList)
        {
        }

        public Pit Pit
        {
            get { return GetLink("MAPitStatusChange_Pit").Object as Pit; }
            set { GetLink("MAPitStatusChange_Pit").Object = value; }
        }

        public PitStatus NewStatus
        {
            get { return GetLink("MAPitStatusChange_NewStatus").Object as PitStatus; }
            set { GetLink("MAPitStatusChange_NewStatus").Object = value; }
        }

        public PitStatus OldStatus
        {
            get { return GetLink("MAPitStatusChange_OldStatus").Object as PitStatus; }
        }

        /// <summary>
        /// A missing pit or status shows as "Unknown" instead of failing.
        /// </summary>
        public override string GetName()
        {
            return string.Format("Status of {0} changed to {1}", Pit == null ? "Unknown" : Pit.Name,
                NewStatus == null ? "Unknown" : NewStatus.ToString());
        }

        /// <summary>
        /// Both links must be set, or Check throws. The work is done on the system's own pit found
        /// by this pit's name, not on the linked object. Transitions that match no branch, such as
        /// Reserve to Reserve, change nothing.
        /// </summary>
        public override void ApplyToCS(CirculationSystem aSystem)
        {
            ObjectRSNotSpecifiedException.Check(this, "MAPitStatusChange_Pit");
            ObjectRSNotSpecifiedException.Check(this, "MAPitStatusChange_NewStatus");

            Pit pit = Pit.Find(aSystem.Pits, Pit.Name);
            // Reserve to Active: the pit's capacity joins the active system, its whole volume is
            // transferred in, and its products are cleared before the status is set. Tank levels
            // are recalculated last.
            if (pit.PitStatus.ID == PitStatus.Reserve && NewStatus.ID == PitStatus.Active)
            {
                aSystem.ActiveSytem.sCapacity += pit.sCapacity;
                pit.TransfereVolume(pit.sVolume, aSystem.ActiveSytem, Owner);
                pit.Products.Clear();
                pit.PitStatus = NewStatus;
                aSystem.RecalculateActiveTanksLevel();
                return;
            }
            // Leaving the active system: the cost share is computed first, from the pit's volume
            // over the active volume. Example: an active cost of 1000 over 200, with the pit at
            // 50, gives the pit 250. An active volume of 0 gives a cost of 0.
            if (pit.PitStatus.ID == PitStatus.Active && NewStatus.ID == PitStatus.Reserve)
            {
                pit.Cost = aSystem.ActiveSytem.sVolume == 0 ? 0 : aSystem.ActiveSytem.Cost * pit.sVolume / aSystem.ActiveSytem.sVolume;
                pit.PitStatus = NewStatus;
                // The volume is transferred out with a null destination, after which the active
                // system's capacity is reduced.
                aSystem.ActiveSytem.TransfereVolume(pit.sVolume, null, Owner);
                aSystem.ActiveSytem.sCapacity -= pit.sCapacity;
                return;
            }
            else if (pit.PitStatus.ID == PitStatus.Active && NewStatus.ID == PitStatus.Nonactive)
            {
                throw new ObjectCustomException(this, "Impossable to change pit status from Active to Nonactive");
            }
            else if (pit.PitStatus.ID == PitStatus.Reserve && NewStatus.ID == PitStatus.Nonactive)
            {
                // Reserve to Nonactive needs an empty pit. A hold-volume child is created if the
                // pit has none, so a later leave from Nonactive finds one.
                if (pit.sVolume > 0)
                {
                    throw new ObjectCustomException(this, "Impossable to set status Nonactive for pit with volume greater than 0.0");
                }
                if (pit.HoldVolume == null)
                {
                    pit.Childs("Pit_HoldVolume").New();
                }
                pit.PitStatus = NewStatus;
                return;
            }
            else if (pit.PitStatus.ID == PitStatus.Nonactive)
            {
                if (NewStatus.ID == PitStatus.Nonactive)
                {
                    return;
                }
                if (NewStatus.ID == PitStatus.Active)
                {
                    throw new ObjectCustomException(this, "Pit status can't be changed directly from Nonactive to Active");
                }
                ProductAmountEx.AddProductAmount(aSystem.UnholdedProducts, pit.HoldProducts);
                pit.HoldProducts.Clear();
                pit.HoldVolume.AddTo(aSystem.UnholdVolumes);
                pit.HoldVolume.Delete();
                pit.PitStatus = NewStatus;
            }
        }

    }
}
