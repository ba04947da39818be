/*
 * Offers an activity to a WorkDuration's link only if no entry in the owner's list already links
 * to that same activity object. This keeps each activity at most once per list, and the comparison
 * is by reference.
 */
using System.Collections.Generic;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.Links
{
    [Kernel.RealisationOf( "WorkDuration_Activity" )]
    public class WorkDuration_Activity : DMLink
    {
        #region Constructors

        public WorkDuration_Activity(DMObject aOwner, RelationShip aDescriptor)
            : base(aOwner , aDescriptor)
        {
        }

        #endregion Constructors

        protected override bool InternalCanBeUsed(DMObject aObject)
        {
            WorkDuration WD = Owner as WorkDuration;
            foreach (WorkDuration w in WD.List)
            {
                if (w.Activity == (aObject as Activity))
                    return false;
            }
            return true;
        }
    }
}
