/*
 * Sets "K2CO3PW" as the step property and caps maxValue at 50, so an empty list fills with 100
 * items valued 0.5 to 50.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Global;

namespace DataModel.CalcLists
{
	[RealisationOf("DM_PotassiumCarbonates")]
	public class DMPotassiumCarbonates: _BaseRefList
	{
		#region Source
		public DMPotassiumCarbonates(DataManager aDatamanger,DMObject aOwner,RelationShip aDescriptor):base(aDatamanger,aOwner,aDescriptor)
		{
			maxValue=50;
		}
		protected override string ItemStepProperty
		{
			get{return "K2CO3PW";}
		}
		#endregion
	}
}
