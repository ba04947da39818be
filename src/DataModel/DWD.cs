using System;
using Kernel;
using Kernel.Data;
namespace DataModel
{
	/// <summary>
	/// === Description ===
	///     Holder for DW object.
	///     [DWD][Drilling Well Design]=[Объект]
	///
	/// === Attributes ===
	///
	/// === Relationships ===
	///     FractureGradients - [Kick Margins] =>> [Drilling Well Design]
	///     WellDrafts - [Well drafts] =>> [Drilling Well Design]
	///     Rig - [Drilling Well Design. Rig] =>> [Drilling Well Design]
	///     PoreGradients - [Drilling Well Design] =>> [Pore Pressure Gradients]
	///     
	/// </summary>
	[RealisationOf("DWD")]
	public class DWD : DMObject
	{
		public Rig Rig
		{
			get { return this.Childs("DWD_Rig").First as Rig; }
		}
		public DMObjectList WellDrafts
		{
			get { return this.Childs("DWD_WellDrafts"); }
		}
		public DMObjectList PoreGradients
		{
			get { return this.Childs("DWD_PoreGradients"); }
		}
		public DMObjectList FractureGradients
		{
			get { return this.Childs("DWD_FractureGradients"); }
		}
		public Well Well
		{
			get { return base.Owner as Well; }
		}
		public DWD(DMObjectList aList)
			: base(aList)
		{
		}

		public WellDraft ActiveDraft
		{
			get
			{
				// The first active draft is returned, or null if none is active.
				foreach (WellDraft item in WellDrafts)
					if (item.Active)
						return item;
				return null;
			}
		}
	}

	/// <summary>
	/// === Description ===
	///     Object is realisation of DM object
	///     [WellType][Тип скважины]=[Справочник]
	///
	/// === Attributes ===
	///
	/// === Relationships ===
	/// </summary>
	[RealisationOf("WellType")]
	public class WellType : DMObject
	{
		public WellType(DMObjectList aList) : base(aList) { }

		static public DMObjectList Objects(DataManager dm)
		{
			return (dm.GetObjects(DMConstants.dm_link_DM_WellTypes));
		}
	}

	/// <summary>
	/// === Description ===
	///     Object is realisation of DM object
	///     [WellFunction][Назначение скважины]=[Справочник]
	///
	/// === Attributes ===
	///
	/// === Relationships ===
	/// </summary>
	[RealisationOf("WellFunction")]
	public class WellFunction : DMObject
	{
		public WellFunction(DMObjectList aList) : base(aList) { }

		static public DMObjectList Objects(DataManager dm)
		{
			return (dm.GetObjects(DMConstants.dm_link_DM_WellFunctions));
		}
	}

	/// <summary>
	/// === Description ===
	///     Object is realisation of DM object
	///     [WellTrajectoryProfile][Форма профиля скважины]=[Справочник]
	///
	/// === Attributes ===
	///
	/// === Relationships ===
	/// </summary>
	[RealisationOf("WellTrajectoryProfile")]
	public class WellTrajectoryProfile : DMObject
	{
		public WellTrajectoryProfile(DMObjectList aList) : base(aList) { }

		static public DMObjectList Objects(DataManager dm)
		{
			return (dm.GetObjects(DMConstants.dm_link_DM_WellTrajectoryProfiles));
		}
	}
}
