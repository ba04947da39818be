/*
 * Sets "CaBr2PW" as the step property and keeps the base maxValue of 54, which gives 108 items
 * valued 0.5 to 54.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Global;

namespace DataModel.CalcLists
{
	[RealisationOf("DM_CalciumBromides")]
	public class CalciumBromides: _BaseRefList
	{
		#region Source
		public CalciumBromides(DataManager aDatamanger,DMObject aOwner,RelationShip aDescriptor):base(aDatamanger,aOwner,aDescriptor)	{}
		protected override string ItemStepProperty
		{
			get{return "CaBr2PW";}
		}
		#endregion
	}
}
