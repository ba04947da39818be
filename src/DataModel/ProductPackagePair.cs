using System;
using Kernel;
using Kernel.Data;

namespace DataModel
{
	/// <summary>
	/// abstract class for object that conaining pair of product and product package
	/// </summary>
	/// <remarks>also extended with implemetation of IProductPackagePair inteface</remarks>
	public abstract class ProductPackagePair : DMObjectEx, IProductPackagePair
	{
		abstract public DMLink ProductLink { get; }
		abstract public DMLink PackageLink { get; }

		#region IProductPackagePair Members

		/// <summary>
		/// product 
		/// </summary>
		public Product Product
		{
			get { return ProductLink.Object as Product; }
			set { ProductLink.Object = value; }
		}

		/// <summary>
		/// product package
		/// </summary>
		public ProductPackage Package
		{
			get { return PackageLink.Object as ProductPackage; }
			set { PackageLink.Object = value; }
		}

		#endregion

		/// <summary>
		/// Get wheight
		/// </summary>
		/// <param name="ppPair">pair to get weight for</param>
		/// <param name="volume">volume</param>
		/// <returns>weight</returns>
		static public double GetWeight(ProductPackagePair ppPair, double volume)
		{
			// The product link must be set before a weight can be computed.
			ObjectRSNotSpecifiedException.Check(ppPair, ppPair.ProductLink.Descriptor.Code);
			return Product.GetWeight(ppPair.Product, volume);
		}

		/// <summary>
		/// Get quantity
		/// </summary>
		/// <param name="ppPair">pair to get quantity for</param>
		/// <param name="volume">volume</param>
		/// <returns>quantity</returns>
		static public double GetQuantity(IProductPackagePair ppPair, double volume)
		{
			ObjectRSNotSpecifiedException.Check(ppPair.ProductLink);
			ObjectRSNotSpecifiedException.Check(ppPair.PackageLink);
			// Both the product and the package must be set; the quantity comes from the package.
			return (ppPair.PackageLink.Object as ProductPackage).GetQuantity(volume);
		}
		
		/// <summary>
		/// Find pair Product ProductPackage in specified list
		/// </summary>
		/// <param name="aList">list of ProductPackagePair</param>
		/// <param name="idProduct"> id prouct to find</param>
		/// <param name="idProductPackage"> id product package </param>
		static public ProductPackagePair Find(DMObjectList aList, long idProduct, long idProductPackage)
		{
			foreach (ProductPackagePair item in aList)
				if (item.ProductLink.ObjectID == idProduct && item.PackageLink.ObjectID == idProductPackage)
					return item;
			return null;
		}

		/// <summary>
		/// Find pair in list, add a new one if it is not there
		/// </summary>
		/// <param name="aList">list of ProductPackagePair</param>
		/// <param name="aProduct">product</param>
		/// <param name="aPackage">package</param>
		/// <returns>object</returns>
		static public ProductPackagePair Add(DMObjectList aList, Product aProduct, ProductPackage aPackage)
		{
			// Add reuses an existing pair with the same product and package ids, so a list never
			// gets duplicate pairs from this method.
			ProductPackagePair retVal = Find(aList, aProduct.ID, aPackage.ID);
			if (retVal == null)
			{
				retVal = aList.New() as ProductPackagePair;
				retVal.Product = aProduct;
				retVal.Package = aPackage;
			}
			return retVal;
		}

		/// <summary>
		/// initialise product and package
		/// </summary>
		/// <param name="p">product</param>
		/// <param name="pp">package</param>
		/// <remarks>need to set product and package when  both are used together</remarks>
		public void SetProductPackagePair(Product p, ProductPackage pp)
		{
			// The product is assigned first because changing it through ProductLink clears the
			// package; setting the package last keeps it.
			ProductLink.Object = p;
			PackageLink.Object = pp;
		}

		public ProductPackagePair(DMObjectList aList)
			: base(aList)
		{
		}

	}

	/// <summary>
	/// abstract class for object that conaining pair of product and product package with price support
	/// </summary>
	public abstract class ProductPackagePrice : ProductPackagePair, IProductPackagePrice
	{
		/// <summary>
		/// gets role link to product price
		/// </summary>
		abstract public DataModel.Links.PriceLink PriceLink { get; }

		/// <summary>
		/// product package price
		/// </summary>
		public ProductPrice Price
		{
			get { return PriceLink.Object as ProductPrice; }
			set
			{
				if (PriceLink.Object != value)
				{
					// The change count is recorded so that the product and package changes can be
					// grouped into one undo step, or rolled back if either fails.
					int mods = DataManager.Modifications.Count;
					try
					{
						// Setting a null price clears both the product and the package.
						SetProductPackagePair(value != null ? value.Product : null, value != null ? value.ProductPackage : null);
						DataManager.Modifications.MarkAsGroup(
							mods, String.Format("RelationShip [{0}].[{1}] changed to '{2}'",
							this, PriceLink.Descriptor.Name, value != null ? value.Name : "Null"));
					}
					catch
					{
						DataManager.Modifications.UndoTo(mods);
						throw;
					}
				}
			}
		}

		/// <summary>
		/// get cost by quantity
		/// </summary>
		/// <param name="aPPPrice">IProductPackagePrice object</param>
		/// <param name="aQuantity">quantity</param>
		/// <returns>cost</returns>
		static public double GetCost(IProductPackagePrice aPPPrice, double aQuantity)
		{
			return aQuantity * GetPrice(aPPPrice);
		}

		/// <summary>
		/// Get IProductPackagePrice price
		/// </summary>
		/// <param name="aPPPrice">IProductPackagePrice to get price for</param>
		/// <returns>price</returns>
		static public double GetPrice(IProductPackagePrice aPPPrice)
		{
			// The price link must be set first, because the result reads its ProductPrice.
			ObjectRSNotSpecifiedException.Check(aPPPrice.PriceLink);
			// If some owner carries a price date, the price on that date is used; otherwise the
			// current price is used.
			IPriceOnDate pd = ProductPrice.FindOwnerWithPriceOnDate(aPPPrice as DMObject);
			if (pd == null)
				return (aPPPrice.PriceLink.Object as ProductPrice).Price;
			return (aPPPrice.PriceLink.Object as ProductPrice).GetPriceOnDate(pd.PriceDate);
		}

		/// <summary>
		/// Get price subsequent to day object located
		/// </summary>
		/// <param name="aPPPrice">product package price object</param>
		/// <param name="aProductPrice">product price</param>
		static public double GetPrice(IProductPackagePrice aPPPrice, ProductPrice aProductPrice)
		{
			IPriceOnDate pd = ProductPrice.FindOwnerWithPriceOnDate(aPPPrice as DMObject);
			if (pd == null)
				return aProductPrice.Price;
			return aProductPrice.GetPriceOnDate(pd.PriceDate);
		}

		/// <summary>
		/// Get human readable name of object
		/// </summary>
		/// <param name="aProductPackagePrice">IProductPackagePrice to get name for</param>
		/// <returns>name</returns>
		static public string GetProductName(IProductPackagePrice aProductPackagePrice)
		{
			// The price name takes precedence over the product name only when a product is set.
			if (aProductPackagePrice.ProductLink.Object == null)
				return "Not Speciefed";
			if (aProductPackagePrice.PriceLink.Object != null)
				return (aProductPackagePrice.PriceLink.Object as ProductPrice).Name;
			return (aProductPackagePrice.ProductLink.Object as Product).Name;
		}

		/// <summary>
		/// Return string representation of instance (for debugging)
		/// </summary>
		/// <returns>string represents the instance</returns>
		public override string ToString()
		{
			// Tries to find name of product
			if (this.Product == null)
				return "Unknown";
			if (Package == null)
			{
				if (this.Price != null)
					return this.Price.TradeName;
				return this.Product.Name;
			}
			return string.Format("{0} {1}", Price == null?this.Product.Name : this.Price.TradeName, Package.ToString());
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="aList">list of this object</param>
		public ProductPackagePrice(DMObjectList aList): base(aList)
		{
		}
	}

}
