/*
 * Sets "HCOONaPW" as the step property and caps maxValue at 49, so an empty list fills with 98
 * items valued 0.5 to 49.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Global;

namespace DataModel.CalcLists
{
	[RealisationOf("DM_SodiumFormates")]
	public class DMSodiumFormates: _BaseRefList
	{
		#region Source
		public DMSodiumFormates(DataManager aDatamanger,DMObject aOwner,RelationShip aDescriptor):base(aDatamanger,aOwner,aDescriptor)
		{
			maxValue=49;
		}
		protected override string ItemStepProperty
		{
			get{return "HCOONaPW";}
		}
		#endregion
	}
}
