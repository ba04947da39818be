/*
 * Calculated child list of stratigraphy items, filled from the section and its ancestors down to
 * the well construction's depth; nothing is added when no well construction is returned.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.CalcLists
{
    [RealisationOf("DesignWellSection_WCLithStratItems")]
    public class DesignWellSection_WCLithStratItems : DMCalcObjectList
    {
        public DesignWellSection DWS { get { return Owner as DesignWellSection; } }

        protected override void InternalCalculate()
        {
            DWSWellConstruction wc = DWS.GetWC(false);
            if (wc != null)
            {
                // AddLithology walks up to the parent sections first, so items of shallower
                // sections come before this section's own items.
                DWS.AddLithology(this, wc.Depth);
            }
        }

        public DesignWellSection_WCLithStratItems(DataManager DM, DMObject aOwner, RelationShip aDescriptor) : base(DM, aOwner, aDescriptor) { }
    }
}
