/*
 * Sets "HCOOKPW" as the step property and caps maxValue at 74, so an empty list fills with 148
 * items valued 0.5 to 74.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Global;

namespace DataModel.CalcLists
{
	[RealisationOf("DM_PotassiumFormates")]
	public class DMPotassiumFormates: _BaseRefList
	{
		#region Source
		public DMPotassiumFormates(DataManager aDatamanger,DMObject aOwner,RelationShip aDescriptor):base(aDatamanger,aOwner,aDescriptor)
		{
			maxValue=74;
		}
		protected override string ItemStepProperty
		{
			get{return "HCOOKPW";}
		}
		#endregion
	}
}
