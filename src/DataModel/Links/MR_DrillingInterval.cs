/*
 * Gives every mud report link typed access to its owning report, and keeps a report's mud-property
 * detail children in line with the fluid base of its drilling interval. When the interval link
 * changes, the mud properties of each checkpoint and of the report-time data are trimmed to match
 * the new fluid base. Only intervals with section, hole size, fluid base and fluid type all linked
 * can be chosen.
 */
using Kernel;
using Kernel.Description;
using Kernel.Data;


namespace DataModel.Links
{
	public class MudReportLink : DMLink
	{
		public MudReport MudReport { get { return Owner as MudReport; } }

		public MudReportLink(DMObject aOwner, RelationShip aDescriptor)
			: base(aOwner, aDescriptor)
		{
		}
	}

	[RealisationOf("MR_DrillingInterval")]
	public class MR_DrillingInterval : MudReportLink
	{
		public MR_DrillingInterval(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }

		public void UpdateMudProperties(MudProperties mps)
		{
			// With no interval there is no fluid base to go by, so nothing is cleared.
			if (this.MudReport.DrillingInterval == null)
				return;
			// Oil base drops the water-base detail, water base drops the oil-base solids analysis,
			// and any other base drops both.
			if (this.MudReport.DrillingInterval.FluidBase.ID == DMConstants.fbt_Oil)
				mps.Childs("MudProperties_WBDetail").Clear();
			else if (this.MudReport.DrillingInterval.FluidBase.ID == DMConstants.fbt_Water)
				mps.Childs("MudProperties_SolidsAnalysisOBM").Clear();
			else
			{
				mps.Childs("MudProperties_WBDetail").Clear();
				mps.Childs("MudProperties_SolidsAnalysisOBM").Clear();
			}
		}


		protected override void OnLinkChanged(DMObject aOldValue)
		{
			foreach (Checkpoint cp in MudReport.Checkpoints)
			{
				MudProperties mp = cp.MudProperties;
				UpdateMudProperties(mp);
			}
			// Report-time data sits in its own child list rather than among Checkpoints, so it is
			// handled separately.
			if (MudReport.DataAtReportTime.MudProperties != null)
				UpdateMudProperties(MudReport.DataAtReportTime.MudProperties);
		}

		protected override bool InternalCanBeUsed(DMObject aObject)
		{
			ActualInterval ai = aObject as ActualInterval;
			// An ObjectID of -1 is treated here as a link with no object.
			return ai.WellSectionLink.ObjectID != -1 && ai.HoleSizeLink.ObjectID != -1 && ai.FluidBaseLink.ObjectID != -1 && ai.FluidTypeLink.ObjectID != -1;
		}
	}
}
