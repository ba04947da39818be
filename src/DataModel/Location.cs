/*
 * Maps a location with a name and a link to an oil field. New creates one through the DM_Locations
 * list that Objects returns from the DataManager.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using DataModel.Links;

namespace DataModel
{
	#region Location
	[RealisationOf("Location")]
	public class Location : DMObject
	{
		#region domain objects
		#endregion domain objects

		#region properties
		public String Name
		{
			get { return GetAsString("Name"); }
			set { SetValue("Name", value); }
		}

		public OilField OilField
		{
			get { return GetLink("Location_OilField").Object as OilField; }
			set { GetLink("Location_OilField").Object = value; }
		}
		#endregion

		public static Location New(DataManager dm)
		{
			return Objects(dm).New() as Location;
		}
		
		#region constructors
		public Location(DMObjectList aList) : base(aList) { }
		#endregion constructors
		#region static
		public static DMObjectList Objects(DataManager dm)
		{
			return dm.GetObjects("DM_Locations");
		}
		#endregion static
	}
	#endregion Location
}
