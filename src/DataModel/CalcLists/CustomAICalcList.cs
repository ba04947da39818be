/*
 * Calc object list whose Owner is re-typed as ActualInterval; Owner is null when the owning object
 * is of another type.
 */
using Kernel.Data;
using Kernel.Description;
using Kernel.Messages;

namespace DataModel.CalcLists
{
	public class CustomAICalcList : DMCalcObjectList
	{
		public CustomAICalcList(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor) : base (aDatamanger, aOwner, aDescriptor){}
		public new ActualInterval Owner { get { return base.Owner as ActualInterval; } }
	}
}
