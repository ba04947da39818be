/*
 * Sets "NaBrPW" as the step property and caps maxValue at 47, so an empty list fills with 94 items
 * valued 0.5 to 47.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Global;

namespace DataModel.CalcLists
{
	[RealisationOf("DM_SodiumBromides")]
	public class DMSodiumBromides : _BaseRefList
	{
		#region Source
		public DMSodiumBromides(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
            : base(aDatamanger, aOwner, aDescriptor)
		{
			maxValue=47;
		}
		protected override string ItemStepProperty
		{
			get{return "NaBrPW";}
		}
		#endregion
	}
}
