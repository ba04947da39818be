/*
 * Maps a named pit type, with Objects returning the DM_PitTypes list from a DataManager.
 * SandTrapID holds the sand-trap type's ID as a constant.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
	#region PitType
	[RealisationOf("PitType")]
	public class PitType : DMObject
	{
		public const long SandTrapID = 8000;

		#region properties
		public String Name
		{
			get { return GetAsString("Name"); }
			set { SetValue("Name", value); }
		}
		#endregion

		public static DMObjectList Objects(DataManager dm)
		{
			return dm.GetObjects("DM_PitTypes");
		}

		#region constructors
		public PitType(DMObjectList aList) : base(aList) { }
		#endregion constructors
	}
	#endregion PitType
}
