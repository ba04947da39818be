/*
 * Link from a pump model to an organization that accepts only organizations flagged
 * IsManufacturer.
 */
using Kernel;
using Kernel.Description;
using Kernel.Data;

namespace DataModel.Links
{
	[RealisationOf("PumpModel_Manufacturer")]
	public class PumpModel_Manufacturer : DMLink
	{
		public PumpModel_Manufacturer(DMObject aOwner,RelationShip aDescriptor):base(aOwner,aDescriptor) 
		{
		}

		protected override bool InternalCanBeUsed(DMObject aObject)
		{
			return (aObject as Organization).IsManufacturer;
		}
	}
}
