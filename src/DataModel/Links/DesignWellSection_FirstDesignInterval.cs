using Kernel;
using Kernel.Data;
using Kernel.Description;
using CalcLibrary;

namespace DataModel.Links
{
    [RealisationOf("DesignWellSection_FirstDesignInterval")]
    public class DesignWellSection_FirstDesignInterval : DMCalcLink
    {
        /// <summary>
        /// Null when the link has no section owner, so DoGetObject then finds nothing.
        /// </summary>
        protected WellDraft WellDraft 
        { 
            get { return (WellSection == null) ? null : WellSection.WellDraft; }
        }

        protected DesignWellSection WellSection
        {
            get { return Owner as DesignWellSection; }
        }

        /// <summary>
        /// Returns the first interval, in DesignIntervals order, whose section is the owner;
        /// DMCalcLink caches it until the data manager's modification counter changes.
        /// </summary>
        protected override DMObject DoGetObject()
        {
            if (WellDraft != null)
            {
                foreach (DesignInterval item in WellDraft.DesignIntervals)
                {
                    if (item.WellSection == WellSection)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        public DesignWellSection_FirstDesignInterval(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
    }
}
