/*
 * Lists muds returned in a MudReport by letting each mud operation, in order, add its entries
 * through AddToReturnedMuds. Unlike the received-muds and used-chemicals lists, no unheld products
 * are added.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.CalcLists
{
    [RealisationOfAttribute("MudReport_ReturnedMuds")]
    public class MudReport_ReturnedMuds : DMCalcObjectList
    {
        public MudReport_ReturnedMuds(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
            : base(aDatamanger, aOwner, aDescriptor)
        { }

        protected override void InternalCalculate()
        {
            foreach (MudAction ma in Owner.MudOperations)
            {
                ma.Detail.AddToReturnedMuds(this);
            }
        }

        #region Properties

        public MudReport Owner
        {
            get { return base.Owner as MudReport; }
        }
        #endregion
    }
}
