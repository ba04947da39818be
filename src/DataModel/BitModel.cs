/*
 * Maps a bit model catalogue entry with a name and an IADC code, linked to a bit type and a
 * manufacturer organization. Objects returns the DM_BitModels list, and the Bit_Manufacturer link
 * restricts which objects may be chosen as manufacturer.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
	#region BitModel
	[RealisationOf("BitModel")]
	public class BitModel : DMObject
	{
		#region properties

		public String Name
		{
			get { return GetAsString("Name"); }
			set { SetValue("Name", value); }
		}

		public string IADC
		{
			get { return GetAsString("IADC"); }
			set { SetValue("IADC", value); }
		}

		#endregion properties

		#region Links

		public BitType BitType
		{
			// Both link properties go through the named link, so setting one assigns the link's
			// target object rather than storing an attribute.
			get { return GetLink("BitModel_BitType").Object as BitType; }
			set { GetLink("BitModel_BitType").Object = value; }
		}

		public Organization Manufacturer
		{
			get { return GetLink("BitModel_Manufacturer").Object as Organization; }
			set { GetLink("BitModel_Manufacturer").Object = value; }
		}

		#endregion Links

		#region constructors
		public BitModel(DMObjectList aList) : base(aList) { }

		#endregion constructors

		#region static
		public static DMObjectList Objects(DataManager dm)
		{
			return dm.GetObjects("DM_BitModels");
		}
		#endregion static
	}
	#endregion BitModel

	#region Links

	namespace Links
	{
		#region Bit_Manufacturer
		
		[RealisationOf("BitModel_Manufacturer")]
		public class Bit_Manufacturer:DMLink
		{
			#region Methods
			protected override bool InternalCanBeUsed(DMObject aObject)
			{
				// Only an Organization whose OrganizationType has the manufacturer ID is accepted.
				// Non-organizations and organizations without a type are rejected.
				OrganizationType ot = aObject as Organization != null ? (aObject as Organization).OrganizationType : null;
				return ot != null && (ot.ID == DMConstants.id_ot_Manufacturer);
			}
			#endregion

			#region constructors
			public Bit_Manufacturer(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
			#endregion constructors
		}
		#endregion BitModel_Manufacturer
	}

	#endregion
}
