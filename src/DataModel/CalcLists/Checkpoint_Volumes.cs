/*
 * Calculated list of named volumes for a checkpoint. InternalCalculate appends one VolumeData row
 * per figure, taken from the checkpoint's well construction and its mud report's pits, so the row
 * order follows the call order.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.CalcLists
{
	[RealisationOf("Checkpoint_Volumes")]
	public class Checkpoint_Volumes : DMCalcObjectList
	{
		public Checkpoint_Volumes(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor) : base(aDatamanger, aOwner, aDescriptor)
		{

		}

		protected override void InternalCalculate()
		{
			Add("Hole", Owner.WellConstruction.sHoleVolume);
			double asv = Owner.WellConstruction.sAnnularVolume;
			Add("Annulus", asv);
			double dsv = Owner.WellConstruction.sDSCapacity;
			Add("String", dsv);
			Add("Annulus + String", dsv + asv);
			// Pits and Storage query the same pits with different flag combinations, and only the
			// Pits figure enters Total Circulation.
			double pv = Pit.GetVolumeInPits(Owner.MudReport.CirculationSystem.Pits, true, false, false);
			Add("Pits", pv);
			Add("Storage", Pit.GetVolumeInPits(Owner.MudReport.CirculationSystem.Pits, false, true, true));
			Add("Total Circulation", asv + dsv + pv);
			// Below Bit subtracts both annular volume and sDSVolume from hole volume; it uses
			// sDSVolume, not the sDSCapacity used for the String row.
			Add("Below Bit", Owner.WellConstruction.sHoleVolume - Owner.WellConstruction.sAnnularVolume - Owner.WellConstruction.sDSVolume);
		}
		private void Add(String aName, double aVolume)
		{
			VolumeData vd = New() as VolumeData;
			vd.Name = aName;
			vd.sVolume = aVolume;
		}

		public Checkpoint Owner { get { return base.Owner as Checkpoint; } }
	}
}
