/*
 * Fills a calculated list on a design interval with its well section's lithology items, bounded by
 * the depth of the interval's initial well construction. Nothing is added when either the
 * construction or the well section is missing.
 */
using Kernel;
using Kernel.Data;
using DataModel;

namespace DataModel.CalcLists
{
	[RealisationOf("DesignInterval_InitialWCLithStratItems")]
	public class DesignInterval_InitialWCLithStratItems : DMCalcObjectList
	{
		public DesignInterval DI {get{ return Owner as DesignInterval;}}
		protected override void InternalCalculate()
		{
            DIWellConstruction aDIWC = DI.GetInitWC(false);
            if (aDIWC != null && DI.WellSection != null)
            {
                // Uses the same AddLithology call as the final-with-casing list, but takes the
                // depth from the initial construction.
                DI.WellSection.AddLithology(this, aDIWC.Depth);
            }
		}

		#region Constructor
		public DesignInterval_InitialWCLithStratItems(DataManager DM, DMObject aOwner, Kernel.Description.RelationShip aDescriptor)
			: base(DM, aOwner, aDescriptor)
		{}
        #endregion

	}
}
