/*
 * Fills a calculated list on a design interval with lithology items from its well section. The
 * items run down to the depth of the interval's final well construction with casing. Nothing is
 * added when that construction or the well section is missing.
 */
using Kernel;
using Kernel.Data;
using DataModel;

namespace DataModel.CalcLists
{
	[RealisationOf("DesignInterval_FinalWithCasingWCLithStratItems")]
	public class DesignInterval_FinalWithCasingWCLithStratItems : DMCalcObjectList
	{
		public DesignInterval DI {get{ return Owner as DesignInterval;}}
		protected override void InternalCalculate()
		{
            DIWellConstruction aDIWC = DI.GetFinalWithCasingWC(false);
            if (aDIWC != null && DI.WellSection != null)
            {
                // AddLithology writes into this list, bounded by the construction's depth.
                DI.WellSection.AddLithology(this, aDIWC.Depth);
            }
		}

		#region Constructor
		public DesignInterval_FinalWithCasingWCLithStratItems(DataManager DM, DMObject aOwner, Kernel.Description.RelationShip aDescriptor)
			: base(DM, aOwner, aDescriptor)
		{}
		#endregion
	}
}
