/*
 * Circulation data list that replays mud operations only up to ActionIndex. It gives the
 * circulation state as of one operation.
 */
using Kernel;
using Kernel.Description;
using Kernel.Data;

namespace DataModel.CalcLists
{
    [RealisationOfAttribute("MudReport_CirculationDataTemp")]
    public class MudReport_CirculationDataTemp : MudReport_CirculationData
    {
        private int actionIndex;

        public MudReport_CirculationDataTemp(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
            : base(aDatamanger, aOwner, aDescriptor)
        { }

        protected override void InternalCalculate()
        {
            RecalculateTo(ActionIndex);
        }

        public int ActionIndex
        {
            get { return actionIndex; }
            // Setting the index recalculates at once. A CalcObjectListException is stored in
            // Exception instead of thrown, so callers read Exception after setting.
            set
            {
                actionIndex = value;
                try
                {
                    Calculate();
                }
                catch (CalcObjectListException ex)
                {
                    this.Exception = ex;
                }
            }
        }
    }
}
