/*
 * Sets "NaClPW" as the step property and caps maxValue at 27, so an empty list fills with 54 items
 * valued 0.5 to 27.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Global;

namespace DataModel.CalcLists
{
	[RealisationOf("DM_SodiumChlorides")]
	public class DMSodiumChlorides: _BaseRefList
	{
		#region Source
		public DMSodiumChlorides(DataManager aDatamanger,DMObject aOwner,RelationShip aDescriptor):base(aDatamanger,aOwner,aDescriptor)
		{
			maxValue=27;
		}
		protected override string ItemStepProperty
		{
			get{return "NaClPW";}
		}
		#endregion
	}
}
