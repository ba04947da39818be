/*
 * Maps a named pit shape. Objects returns the DM_PitShapes list from a DataManager, through which
 * shapes are read.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;


namespace DataModel
{
	#region PitShape
	[RealisationOf("PitShape")]
	public class PitShape : DMObject
	{
		#region properties
		public String Name
		{
			get { return GetAsString("Name"); }
			set { SetValue("Name", value); }
		}
		#endregion properties

		public static DMObjectList Objects(DataManager dm)
		{
			return dm.GetObjects("DM_PitShapes");
		}

		#region constructors
		public PitShape(DMObjectList aList) : base(aList) { }
		#endregion constructors
	}
	#endregion PitShape
}
