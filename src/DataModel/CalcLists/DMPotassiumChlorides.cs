/*
 * Sets "KClPW" as the step property and caps maxValue at 24, so an empty list fills with 48 items
 * valued 0.5 to 24.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Global;

namespace DataModel.CalcLists
{
	[RealisationOf("DM_PotassiumChlorides")]
	public class DMPotassiumChlorides: _BaseRefList
	{
		#region Source
		public DMPotassiumChlorides(DataManager aDatamanger,DMObject aOwner,RelationShip aDescriptor):base(aDatamanger,aOwner,aDescriptor)
		{
			maxValue=24;
		}
		protected override string ItemStepProperty
		{
			get{return "KClPW";}
		}
		#endregion
	}
}
