/*
 * Sets "CaNOPW" as the step property and caps maxValue at 61, so an empty list fills with 122
 * items valued 0.5 to 61.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Global;

namespace DataModel.CalcLists
{
	[RealisationOf("DM_CalciumNitrates")]
	public class DMCalciumNitrates: _BaseRefList
	{
		#region Source
		public DMCalciumNitrates(DataManager aDatamanger,DMObject aOwner,RelationShip aDescriptor):base(aDatamanger,aOwner,aDescriptor)
		{
			maxValue=61;
		}
		protected override string ItemStepProperty
		{
			get{return "CaNOPW";}
		}
		#endregion
	}
}
