/*
 * Data object recording the quantities of one product package used at one price: a WithCost
 * amount, a Free amount, and links to product, package and price. Add merges new usage into an
 * existing row with the same package and price, or creates a new row; Find looks rows up by the
 * same key. GetTotal and GetCost compute the derived total and cost.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using DataModel.Links;

namespace DataModel
{
	[RealisationOf("ProductUsage")]
	public class ProductUsage : DMObject, IProductPackagePrice, IProductPackagePair
	{
		#region Methods
		public object GetTotal()
		{
			// Adds paid and free amounts: 4 with cost and 2 free gives a total of 6.
			return WithCost + Free;
		}
		public object GetCost()
		{
			// Only the paid quantity is costed: price 10 with 4 with cost gives 40, and free units
			// add nothing.
			return Price * WithCost;
		}
		#endregion

		#region Attributes
		public double WithCost
		{
			// If GetDouble returns null, .Value throws InvalidOperationException rather than
			// reading as zero; the same holds for each amount property.
			get { return GetDouble("WithCost", true).Value; }
			set { SetValue("WithCost", value, true); }
		}
		public double Free
		{
			get { return GetDouble("Free", true).Value; }
			set { SetValue("Free", value, true); }
		}
		public double Total
		{
			get { return GetDouble("Total", true).Value; }
			set { SetValue("Total", value, true); }
		}
		public double Price
		{
			get { return GetDouble("Price", true).Value; }
			set { SetValue("Price", value, true); }
		}
		public double Cost
		{
			get { return GetDouble("Cost", true).Value; }
			set { SetValue("Cost", value, true); }
		}
		#endregion

		#region Links
		/// <summary>
		/// Links are addressed by position: 0 is the product, 1 the package and 2 the price, so
		/// their order in the descriptor matters.
		/// </summary>
		public DMLink ProductLink { get { return GetLink(0); } }
		public DMLink PackageLink { get { return GetLink(1); } }
		public PriceLink PriceLink { get { return GetLink(2) as PriceLink; } }
		#endregion

		#region Properties
		public Product Product { get { return ProductLink.Object as Product; } set { ProductLink.Object = value; } }
		public ProductPackage Package { get { return PackageLink.Object as ProductPackage; } set { PackageLink.Object = value; } }
		/// <summary>
		/// Prefers the price's name, then the product's name, then an empty string.
		/// </summary>
		public ProductPrice ProductPrice { get { if (PriceLink == null) return null; else return PriceLink.Object as ProductPrice; } }
		public string Name
		{
			get
			{
				if (ProductPrice == null)
				{
					if (Product == null)
						return "";
					else
						return Product.Name;
				}
				else
					return ProductPrice.Name;
			}
		}
		public string PackageName
		{
			get
			{
				if (Package == null)
					return "";
				else
					return Package.Name;
			}
		}
		#endregion

		#region Methods
		public override string ToString()
		{
			// The text grows with what is linked: the descriptor name, then the product, then
			// product and package, then product, package, price and the related currency
			// abbreviation.
			if (ProductLink.Object == null)
				return ((CustomDescription)Descriptor).Name;
			else
				if (PackageLink.Object == null)
					return ProductLink.Object.ToString();
				else
					if (PriceLink.Object == null)
						return string.Format("{0} {1}", Product.Name, Package.ToString());
					else
						return string.Format("{0} {1} - {2} ({3})", ProductLink.Object.ToString(), PackageLink.Object.ToString(), Price, Currency.GetRelatedCurrencyAbr(this));
		}

		public static ProductUsage Add(DMObjectList aList, Product aProduct, ProductPackage aPackage, double aWithCost, double aFree, double aPrice)
		{
			ProductUsage PU = null;
			foreach (ProductUsage pu in aList)
				if (aPrice == pu.Price && pu.PackageLink.ObjectID == aPackage.ID)
				{
					PU = pu;
					break;
				}
			if (PU == null)
			{
				PU = aList.New() as ProductUsage;
				PU.ProductLink.Object = aProduct;
				PU.PackageLink.Object = aPackage;
				PU.Price = aPrice;
			}
			// Amounts accumulate: adding 3 paid and 1 free to a row holding 4 and 2 gives 7 and 3.
			PU.WithCost += aWithCost;
			PU.Free += aFree;
			return PU;
		}

		/// <summary>
		/// Same key as Add, but taking a package ID and any IList, whose elements must be
		/// ProductUsage.
		/// </summary>
		public static ProductUsage Find(IList aList, long aPackageID, double aPrice)
		{
			foreach (ProductUsage pu in aList)
				if (pu.PackageLink.ObjectID == aPackageID && pu.Price == aPrice)
					return pu;
			return null;
		}
		#endregion

		#region Constructor
		public ProductUsage(DMObjectList aList)
			: base(aList)
		{
		}
		#endregion
	}
}
