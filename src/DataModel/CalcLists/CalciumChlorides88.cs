/*
 * Sets "CaChl2PW" as the step property and caps maxValue at 40, so an empty list fills with 80
 * items valued 0.5 to 40.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Global;

namespace DataModel.CalcLists
{
	[RealisationOf("DM_CalciumChlorides88")]
	public class CalciumChlorides88: _BaseRefList
	{
		#region Source
		public CalciumChlorides88(DataManager aDatamanger,DMObject aOwner,RelationShip aDescriptor):base(aDatamanger,aOwner,aDescriptor)
		{
			maxValue=40;
		}
		protected override string ItemStepProperty
		{
			get{return "CaChl2PW";}
		}
		#endregion
	}
}
