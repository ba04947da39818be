/*
 * Calculated child list of a design well section, filled from the section's well construction,
 * fetched with throwException false so a build error does not stop the list from filling.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.CalcLists
{
    [RealisationOf("DesignWellSection_WCDetails")]
    public class DesignWellSection_WCDetails : DMCalcObjectList
    {
        public DesignWellSection DWS { get { return Owner as DesignWellSection; } }

        protected override void InternalCalculate()
        {
            WCDetail.FillList(this, DWS.GetWC(false));
        }

        public DesignWellSection_WCDetails(DataManager DM, DMObject aOwner, RelationShip aDescriptor) : base(DM, aOwner, aDescriptor) { }
    }
}
