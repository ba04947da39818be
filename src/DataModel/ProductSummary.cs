/*
 * Tracks one product's quantities: initial, received, used, returned and held. Stock is derived
 * from these, and stock and used costs come from the package price.
 */
using System;
using System.Linq;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Types;
using Resources;

namespace DataModel
{
	[RealisationOf("ProductSummary")]
	public class ProductSummary : ProductPackagePrice
	{
   		public double Used {
			get { return (double)GetDouble("Used",true); }
			set { SetValue("Used",value,true); }
		}
		public double Stock {
			get { return (double)GetDouble("Stock",true); }
		}
		public double Initial {
			get { return (double)GetDouble("Initial",true); }
			set { SetValue("Initial",value,true); }
		}
		public double Recieved {
			get { return (double)GetDouble("Recieved",true); }
			set { SetValue("Recieved",value,true); }
		}
		public double Returned {
			get { return (double)GetDouble("Returned",true); }
			set { SetValue("Returned",value,true); }
		}
		public double Holded {
			get { return (double)GetDouble("Holded",true); }
			set { SetValue("Holded",value,true); }
		}

		public double? UsedCost {
			get { return GetDouble("UsedCost",true); }
		}

		public double? PriceValue {
			get { return GetDouble("Price",true); }
		}

		/// <summary>
		/// Stock is Initial + Recieved - Used - Returned, for example 10 + 5 - 8 - 2 = 5; Holded is
		/// not part of it.
		/// </summary>
		public object GetStock() {
			return Initial + Recieved - Used - Returned;
		}

		public object GetStockCost() {
			return ProductPackagePrice.GetCost(this,Stock);
		}

		public object GetUsedCost()
		{
			return ProductPackagePrice.GetCost(this,Used);
		}

		/// <summary>
		/// Negative stock weighs zero, and a package must be set.
		/// </summary>
		public object GetStockWeight() {
			ObjectRSNotSpecifiedException.Check(this,"ProductSummary_ProductPackage");
			return Math.Max(0,Stock) * (double)Package.GetWeight();
		}

		public override DMLink ProductLink { get { return GetLink("ProductSummary_Product"); } }
		public override DMLink PackageLink { get { return GetLink("ProductSummary_ProductPackage"); } }
		public override Links.PriceLink PriceLink { get { return GetLink("ProductSummary_ProductPrice") as Links.PriceLink; } }

		public object GetPrice()
		{
			return ProductPackagePrice.GetPrice((IProductPackagePrice)this);
		}

		public string RelatedCurrensyAbbr { get { 
				Currency c = Currency.GetRelatedCurrency(this);
				if (c==null) return "";
				return c.Abbreviation;
			} }

		public bool IsMassMeasurePackage { get { 
				if (Package == null) return false;
				return Package.IsMassMeasure; } } 
			
		public bool IsVolumeMeasurePackage { get { 
				if (Package == null) return false;
				return Package.IsVolumeMeasure;} } 
			
		/// <summary>
		/// Without a package the weight and volume are null, and the mass and volume flags above
		/// are false.
		/// </summary>
		public double? PackageWeightInBaseMU { get { 
				if (Package == null) return null;
				return (double)Package.GetWeight();
			} }
		public double? PackageVolumeInBaseMU { get { 
				if (Package == null) return null;
				return (double)Package.GetVolume();
			} }

		/// <summary>
		/// Converts the package weight from the base unit to mu, and returns null when either the
		/// weight or the unit is missing.
		/// </summary>
		public double? PackageWeightInMU(MeasureUnit mu) {
			if (PackageWeightInBaseMU == null || mu == null) return null;
			return mu.FromBase(PackageWeightInBaseMU.Value);
		} 
		public double? PackageVolumeInMU(MeasureUnit mu) {
			if (PackageVolumeInBaseMU == null || mu == null) return null;
			return mu.FromBase(PackageVolumeInBaseMU.Value);
		}

		public ProductSummary(DMObjectList aList) : base(aList) {}
    }
}
