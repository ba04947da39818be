using System;
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using CalcLibrary;
namespace DataModel.Links
{
	/// <summary>
	/// Relationship bettwen realesed ProductPackagePair objects role of it is in [product] and contained object role of it is [*]
	/// </summary>
	[RealisationOf("ContingencyMaterial_Product")]
	[RealisationOf("ProductAmount_Product")]
    [RealisationOf("ProductConcentration_Product")]
    [RealisationOf("ProductVolume_Product")]
    [RealisationOf("ProductSummary_Product")]
    [RealisationOf("TotalProductUsage_Product")]
    [RealisationOf("UsedProduct_Product")]
    public class ProductLink : DMLink
	{
		/// <summary>
		/// clear package role value if role of link (of Owner object) is [product]
		/// </summary>
		/// <param name="aOldValue">old value of link</param>
		protected override void OnLinkChanged(DMObject aOldValue)
		{
			(Owner as IProductPackagePair).PackageLink.Object = null;
		}

		/// <summary>
		/// Changing the product clears the package, since a package belongs to one product's
		/// package list.
		/// </summary>
		public ProductLink(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
	}

	/// <summary>
	/// Relationship bettwen DailyProductUsage and Product
	/// </summary>
    [RealisationOf("DPU_Product")]
    public class DPU_Product : ProductLink
	{
		public DPU_Product(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
	}

	/// <summary>
	/// Relationship bettwen realesed ProductPackagePair objects role of it is in [productpackage] and contained object role of it is [*]
	/// </summary>
	[RealisationOf("ProductConcentration_ProductPackage")]
	[RealisationOf("FluidAmount_ProductPackage")]
	[RealisationOf("ProductAmount_ProductPackage")]
	[RealisationOf("ContingencyMaterial_ProductPackage")]
	[RealisationOf("ProductVolume_ProductPackage")]
	[RealisationOf("ProductSummary_ProductPackage")]
	[RealisationOf("TotalProductUsage_ProductPackage")]
	[RealisationOf("UsedProduct_ProductPackage")]
	public class PackageLink : DMLink
	{/// <summary>
		/// Get List to sellect product package to link
		/// </summary>
		/// <returns>List to sellect product package to link</returns>
		public override DMObjectList GetList()
		{
			// There is nothing to choose until a product is set; the choices are then that
			// product's packages.
			if ((Owner as IProductPackagePair).ProductLink.Object == null)
				return null;
			return ((Owner as IProductPackagePair).ProductLink.Object as Product).Packages;
		}

		public PackageLink(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
	}

	/// <summary>
	/// Relationship bettwen DailyProductUsage and ProductPackage
	/// </summary>
	[RealisationOf("DPU_ProductPackage")]
	public class DPU_ProductPackage : PackageLink
	{
		public DPU_ProductPackage(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
	}

	[RealisationOf("DPU_ProductPrice")]
	public class DPU_ProductPrice : DataModel.Links.PriceLink
	{
		public DPU_ProductPrice(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
	}
}
