/*
 * Sets "MgChl2PW" as the step property and caps maxValue at 39, so an empty list fills with 78
 * items valued 0.5 to 39.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Global;

namespace DataModel.CalcLists
{
	[RealisationOf("DM_MagnesiumChlorides")]
	public class DMMagnesiumChlorides: _BaseRefList
	{
		#region Source
		public DMMagnesiumChlorides(DataManager aDatamanger,DMObject aOwner,RelationShip aDescriptor):base(aDatamanger,aOwner,aDescriptor)
		{
			maxValue=39;
		}
		protected override string ItemStepProperty
		{
			get{return "MgChl2PW";}
		}
		#endregion
	}
}
