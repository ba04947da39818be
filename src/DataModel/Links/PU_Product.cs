/*
 * Concrete product, package and price link types for product usage, each bound by RealisationOf to
 * a relationship code. None of them adds behaviour, so all of it comes from ProductLink,
 * PackageLink and PriceLink.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.Links
{
  [RealisationOf("PU_Product")]
  public class PU_Product : ProductLink
  {
		#region Constructor
		public PU_Product(DMObject aOwner, RelationShip aDescriptor)
      : base(aOwner, aDescriptor)
    {
    }
		#endregion
	}

  [RealisationOf("PU_ProductPackage")]
  public class PU_ProductPackage : PackageLink
  {
		#region Constructor
		public PU_ProductPackage(DMObject aOwner, RelationShip aDescriptor)
      : base(aOwner, aDescriptor)
    {
    }
		#endregion
	}

  [RealisationOf("PU_ProductPrice")]
  public class PU_ProductPrice : PriceLink
  {
		#region Constructor
		public PU_ProductPrice(DMObject aOwner, RelationShip aDescriptor)
      : base(aOwner, aDescriptor)
    {
    }
		#endregion
	}
}
