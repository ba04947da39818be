/*
 * A mud action detail that dumps a volume from either the active system or a selected pit. It
 * applies the dump to a circulation system and records it as dumped mud in volume accounting.
 */
using System;

using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Messages;

namespace DataModel
{
	[RealisationOf("MAFluidDump")]
	public class MAFluidDump : CustomActionDetail
	{
		public MAFluidDump(DMObjectList aList) : base(aList) {}

		#region Properties
		public double sVolume { get { return GetDouble("Volume", true).Value; } set { SetValue("Volume", value, true); } }
		public Pit Pit { get { return GetLink("MAFluidDump_Pit").Object as Pit; } set { GetLink("MAFluidDump_Pit").Object = value; } }
		#endregion
		#region Methods

		/// <summary>
		/// With no pit, or a pit whose status is Active, the volume leaves the active system and
		/// the active tank levels are recalculated. Otherwise the pit with the same name in aSystem
		/// is looked up and the volume is taken from it, with no recalculation.
		/// </summary>
		public override void ApplyToCS(CirculationSystem aSystem)
		{
			if (Pit == null || Pit.PitStatus.ID == PitStatus.Active)
			{
				aSystem.ActiveSytem.TransfereVolume(sVolume, null, Owner);
				aSystem.RecalculateActiveTanksLevel();
			}
			else
			{
				Pit lPit = DataModel.Pit.Find(aSystem.Pits, Pit.Name);
				lPit.TransfereVolume(sVolume, null, Owner);
			}
		}
		public override void AddToVolumeAccounting(VolumeAccounting aVolumeAccounting)
		{
			// Uses += so several dumps on the same accounting add up.
			aVolumeAccounting.sMudDumped += sVolume;
		}
		/// <summary>
		/// Produces text such as "Dump 20 bbl from Active System", with the volume unit taken from
		/// the volume domain.
		/// </summary>
		public override string  GetName()
		{
			return string.Format("Dump {0} {1} from {2}",
				 GetAsString("Volume"), DataManager.GetMUAbreviation(DMConstants.domain_Volume),
  			    (Pit == null) ? "Active System" : Pit.Name);
		}
		#endregion
	}
}
