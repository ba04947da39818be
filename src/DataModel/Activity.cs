/*
 * Binds the "Activity" realisation to a data object whose Name is read and written through the
 * "Name" attribute, and Objects returns the data manager's "DM_Activities" list.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
	/// <summary>
	/// Справочник работ
	/// </summary>
	[RealisationOf("Activity")]
	public class Activity : DMObject
	{
		public string Name { get { return GetAsString("Name"); } set { SetValue("Name", value); } }

		public Activity(DMObjectList aList) : base(aList) { }

		public static DMObjectList Objects(DataManager dm)
		{
			return dm.GetObjects("DM_Activities");
		}
	}
}
