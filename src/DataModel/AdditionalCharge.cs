/*
 * Maps the AdditionalCharge entity onto a DMObject. Name and Unit are read and written through the
 * base attribute accessors, and Objects fetches the DM_AdditionalCharges list from a DataManager.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
	#region AdditionalCharge
	[RealisationOf("AdditionalCharge")]
	public class AdditionalCharge : DMObject
	{
		#region properties
		public String Name
		{
		    get { return GetAsString("Name"); }
		    set { SetValue("Name", value); }
		}

		public String Unit
		{
			get { return GetAsString("Unit"); }
			set { SetValue("Unit", value); }
		}
		#endregion

		public static DMObjectList Objects(DataManager dm)
		{
			return dm.GetObjects("DM_AdditionalCharges");
		}

		#region constructors
		public AdditionalCharge(DMObjectList aList) : base(aList) { }
		#endregion constructors
	}
	#endregion AdditionalCharge
}
