/*
 * Holds one product's volume within a list of product contents and derives its concentration and
 * price alias from the product.
 */
using System;
using Kernel;
using Kernel.Description;
using Domain = Kernel.Description.Domain;
using Kernel.Data;
using Resources;

namespace DataModel {
	[RealisationOf("ProductContent")]
	public class ProductContent : DMObject {
		public double sVolume {
			get { return (double)GetDouble("Volume", true); }
			set { SetValue("Volume", value, true); }
		}
		public double sConcentration {
			get { return (double)GetDouble("Concentration", true); }
			set { SetValue("Concentration", value, true); }
		}

		public string ProductAlias { get { return GetAsString("ProductAlias"); } }

		/// <summary>
		/// Reads and writes the same Concentration attribute as sConcentration, but passes false
		/// rather than true.
		/// </summary>
		public double Concentration {
			get { return (double)GetDouble("Concentration",false); }
			set { SetValue("Concentration", value, false); }
		}

		public Product Product {
			get { return GetLink("ProductContent_Product").Object as Product; }
			set { GetLink("ProductContent_Product").Object = value; }
		}

		/// <summary>
		/// The concentration domain comes from the linked product, and is null when no product is
		/// set.
		/// </summary>
		public override Domain GetDomain(Kernel.Description.Attribute aAttr)
		{
			if (aAttr.Code.Equals("Concentration")) {
				if (Product != null)
					return Product.GetConcentrationDomain(Product);
				return null;
			}
			return base.GetDomain(aAttr);
		}

		/// <summary>
		/// Passes this entry's volume and the summed volume of the whole list to the product, which
		/// computes the concentration.
		/// </summary>
		public object GetConcentration() {
			ObjectRSNotSpecifiedException.Check(this, "ProductContent_Product");
			double vLoadVolSum = List.SumDouble("Volume", true);
			return Product.GetConcentration(Product, sVolume, vLoadVolSum); 
		}

		public object GetProductAlias()
		{
			ObjectRSNotSpecifiedException.Check(this, "ProductContent_Product");
			return ProductPriceSource.GetAlias(ProductPriceSource.Find(this),Product);
		}

		/// <summary>
		/// Returns the first entry for the product, or null.
		/// </summary>
		public static ProductContent Find(DMObjectList aList,Product aProduct) {
			foreach (ProductContent pc in aList) if (pc.Product == aProduct) return pc;
			return null;
		}

		/// <summary>
		/// Finds or creates the entry for the product, then adds the volume to it, so adding 2 and
		/// then 3 for one product leaves one entry with 5.
		/// </summary>
		public static ProductContent Add(DMObjectList aList,Product aProduct,double aVolume) {
			ProductContent pc = Find(aList,aProduct);
			if (pc == null) {
				pc = aList.New() as ProductContent;
				pc.Product = aProduct;
			}
			pc.sVolume += aVolume;
			return pc;
		}
		
		public ProductContent(DMObjectList aList) : base(aList) {}
	}
}
