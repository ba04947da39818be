/*
 * Defines product quantity records and their link types. ProductAmount ties a product, a package
 * and a price through three links selected by index, and delegates cost and price to
 * ProductPackagePrice helpers. Its volume is the package volume times the quantity.
 * ProductAmountEx adds an AddToCost flag that zeroes its cost when false. It also provides merging
 * helpers that keep one entry per product, package and flag, adding quantities into it. The Links
 * namespace declares link classes marked with RealisationOf names for the ProductAmountEx
 * relationships, each taking its behaviour from a base link class.
 */
using System;
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
using Kernel.MathCalc;
using Kernel.Description;
using Kernel.Report;
using CalcLibrary;

namespace DataModel
{

	#region ProductAmount

	[RealisationOf("ProductAmount")]
	public class ProductAmount : ProductPackagePrice
	{
		#region Methods

		public virtual object GetCost()
		{
			return ProductPackagePrice.GetCost(this, sQuantity);
		}

		public virtual object GetPrice()
		{
			return ProductPackagePrice.GetPrice(this);
		}

		#endregion Methods

		#region Properties

		public Double? sCost
		{
			get { return GetDouble("Cost", true); }
		}

		public Double sQuantity
		{
			get { return GetDouble("Quantity", true).Value; }
			set { SetValue("Quantity", value, true); }
		}

		#endregion Properties

		#region static 

		public static Double GetVolume(ProductAmount aPA)
		{
			// Throws when the package link is not set, before Package is dereferenced.
			ObjectRSNotSpecifiedException.Check(aPA.PackageLink);
			return aPA.Package.GetVolume() * aPA.sQuantity;
		}

		public static Double GetVolume(DMObjectList aList)
		{
			Double ret = 0;
			// An empty list yields 0, and any entry without a package throws.
			foreach (ProductAmount pa in aList)
				ret += GetVolume(pa);
			return ret;
		}

		#endregion static 
		

		#region Links

		public override DMLink ProductLink
		{
			// Links are fetched by index: 0 for product, 1 for package and 2 for price, the last
			// one cast to PriceLink.
			get { return GetLink(0); }
		}

		public override DMLink PackageLink
		{
			get { return GetLink(1); }
		}

		public override global::DataModel.Links.PriceLink PriceLink
		{
			get { return GetLink(2) as global::DataModel.Links.PriceLink; }
		}

		#endregion Links

		#region constructors

		public ProductAmount(DMObjectList aList) : base(aList) { }

		#endregion constructors
	}

	#endregion ProductAmount

	#region ProductAmountEx

	[RealisationOf("ProductAmountEx")]
	public class ProductAmountEx : ProductAmount
	{
		#region domain objects

		public override object GetCost()
		{
			// When the amount is not charged, its cost is reported as zero, while its quantity and
			// volume still count.
			if (AddToCost)
				return base.GetCost();
			
			return (Double)0;
		}

		#endregion domain objects

		#region properties
		public Boolean AddToCost
		{
			get { return GetBoolean("AddToCost").Value; }
			set { SetValue("AddToCost", value); }
		}
		#endregion
		#region static

		/// <summary>
		///  Find prpduct amount in list based on product, package and charge type.
		/// </summary>
		/// <param name="aList">List of product amount</param>
		/// <param name="aProduct">Product</param>
		/// <param name="aPackage">Package</param>
		/// <param name="aCharged">Charge type</param>
		/// <returns>Found product amount or null</returns>
		public static ProductAmountEx Find(DMObjectList aList, Product aProduct, ProductPackage aPackage, Boolean aCharged)
		{
			foreach (ProductAmountEx paEx in aList)
			{
				// An entry matches only when product, package and charge flag all agree. A charged
				// and an uncharged amount of the same product therefore stay separate.
				if (paEx.Product == aProduct && paEx.Package == aPackage && paEx.AddToCost == aCharged)
					return paEx;
			}

			return null;
		}

		/// <summary>
		///  Add product with package into product amount list
		/// </summary>
		/// <param name="aList">Product amount list</param>
		/// <param name="aProduct">Product</param>
		/// <param name="aPackage">Package</param>
		public static ProductAmountEx AddProductAmount(DMObjectList aList, Product aProduct, ProductPackage aPackage, Boolean aCharged, Double aQuantity)
		{
			ProductAmountEx ret = Find(aList, aProduct, aPackage, aCharged);

			// A new entry is created only when no match exists, and in either case the quantity is
			// added. Repeated calls accumulate: adding 3 to an existing entry of 2 leaves one
			// entry of 5.
			if (ret == null)
			{
				ret = aList.New() as ProductAmountEx;
				ret.SetProductPackagePair(aProduct, aPackage);
				ret.AddToCost = aCharged;
            }
            ret.sQuantity += aQuantity;
            return ret;
		}

		/// <summary>
		/// Copy product amount list to another
		/// </summary>
		/// <param name="aList">Destination list</param>
		/// <param name="aSource">Source list</param>
		public static void AddProductAmount(DMObjectList aList, DMObjectList aSource)
		{
			// Merges each source entry into the destination by product, package and flag, summing
			// quantities rather than appending duplicate rows.
			foreach (ProductAmountEx amount in aSource)
			{
				AddProductAmount(aList, amount.Product, amount.Package, amount.AddToCost, amount.sQuantity);
			}
		}

		#endregion static

		#region constructors
		public ProductAmountEx(DMObjectList aList) : base(aList) { }
		#endregion constructors
	}

	#endregion ProductAmountEx

	namespace Links
	{
		#region PAExProductLink

		[RealisationOf("PAEx_Product")]
		public class PAExProductLink : ProductLink
		{
			#region constructors
			public PAExProductLink(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
			#endregion
		}

		#endregion PAExProductLink

		#region PAExPackageLink

		[RealisationOf("PAEx_Package")]
		public class PAExPackageLink : PackageLink
		{
			#region constructors
			public PAExPackageLink(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
			#endregion
		}

		#endregion PAExPackageLink

		#region PAExPriceLink

		[RealisationOf("PAEx_Price")]
		public class PAExPriceLink : PriceLink
		{
			#region constructors
			public PAExPriceLink(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
			#endregion
		}

		#endregion PAExPriceLink
	}
}
