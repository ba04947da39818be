/*
 * Fills an empty list with CaBrMixed items, one for each 0.1 step of i from 11.7 toward 14.2. Each
 * item stores i/8.33 as its specific gravity, so its GetDensity matches i in ppg.
 */
using DataModel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.CalcLists
{
	[Kernel.RealisationOf("DM_CaBrMixed")]
	public class DM_CaBrMixed : DMCalcObjectList
	{
		#region Source
		public DM_CaBrMixed(DataManager aDatamanger,DMObject aOwner,RelationShip aDescriptor):base(aDatamanger,aOwner,aDescriptor)	{}

		protected override bool Recalculate()
		{
			return Count==0;
		}

		protected override void InternalCalculate()
		{
			for(double i=11.7;i<=14.2;i+=0.1)
			{
				CaBrMixed o=New() as CaBrMixed;
				o.sSpecificGravity=i/8.33;
			}
		}
		#endregion
	}
}
