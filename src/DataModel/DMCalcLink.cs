/*
 * Link whose target is computed rather than stored, cached until the data manager's modification
 * counter changes.
 */
using System.Collections.Generic;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
    public class DMCalcLink : DMLink
    {
        /// <summary>
        /// -1 marks that no target has been computed for the current counter value.
        /// </summary>
        private int DMLastModification = -1;
        private DMObject LinkObject;
        
        protected override DMObject GetObject()
        {
            // A cache hit requires an owner; with no owner the stored counter stays -1 and every
            // call recomputes.
            if ((Owner != null) && (Owner.List.DataManager.LastModification == DMLastModification))
            {
                return LinkObject;
            }
            else
            {
                LinkObject = DoGetObject();
                DMLastModification = Owner != null ? Owner.List.DataManager.LastModification : -1;
                return LinkObject;
            }
        }

        /// <summary>
        /// Subclasses supply the lookup; the base finds nothing.
        /// </summary>
        protected virtual DMObject DoGetObject()
        {
            return null;
        }

        public DMCalcLink(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
    }
}
