/*
 * Per-product usage totals split into mix, maintenance, FR and FC, each with a cost equal to price
 * times usage. The price comes from the inherited GetPrice and is required once any usage is
 * non-zero. The concentration attributes take their domain from the product, and GetConcMUAbr
 * turns that domain into a unit abbreviation. The product, package and price links are resolved by
 * relationship code.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Domain = Kernel.Description.Domain;
using DataModel.Links;

namespace DataModel
{
	[RealisationOf("TotalProductUsage")]
	public class TotalProductUsage : ProductPackageQuantityCost
	{
		#region Methods
		public object GetFRCost()
		{
			// A zero usage costs 0.0 without reading the price, so a product without a price only
			// throws when it has usage of that kind.
			if (sFRUsage == 0)
				return 0.0D;
			else
				return InternalGetPrice() * sFRUsage;
		}
		public object GetFCCost()
		{
			if (sFCUsage == 0)
				return 0.0D;
			else
				return InternalGetPrice() * sFCUsage;

		}
		public object GetMixCost()
		{
			if (sMixUsage == 0)
				return 0.0D;
			else
				return InternalGetPrice() * sMixUsage;
		}
		public object GetMaintCost()
		{
			if (sMaintUsage == 0)
				return 0.0D;
			else
				return InternalGetPrice() * sMaintUsage;
		}
		public object GetTotalCost()
		{
			if (sTotalUsage == 0)
				return 0.0D;
			else
				return InternalGetPrice() * sTotalUsage;
		}
		public object GetTotalUsage()
		{
			// FC is subtracted while the others add: mix 10, maint 5, FR 2 and FC 3 give 14.
			return sMixUsage + sMaintUsage + sFRUsage - sFCUsage;
		}

		private double InternalGetPrice()
		{
			// A missing price throws ApplicationException naming the descriptor and this object.
			// Otherwise the Price attribute's business rules are checked before the value is
			// returned.
			double? price = (double?)GetPrice();
			if (price == null)
				throw new ApplicationException(string.Format("The price of {0} '{1}' is not defined", ((CustomDescription)Descriptor).Name, this));
			CheckAttributeBusinesRulles("Price", true);
			return (double)price;
		}

		#endregion
		
		#region Attributes
		public double sMixConc
		{
			get { return GetDouble("MixConc", true).Value; }
			set { SetValue("MixConc", value, true); }
		}
		public double sMixUsage
		{
			get { return GetDouble("MixUsage", true).Value; }
			set { SetValue("MixUsage", value, true); }
		}
		public double sMixCost
		{
			get { return GetDouble("MixCost", true).Value; }
		}
		public double sMaintConc
		{
			get { return GetDouble("MaintConc", true).Value; }
			set { SetValue("MaintConc", value, true); }
		}
		public double sMaintUsage
		{
			get { return GetDouble("MaintUsage", true).Value; }
			set { SetValue("MaintUsage", value, true); }
		}
		public double sMaintCost
		{
			get { return GetDouble("MaintCost", true).Value; }
		}
		public double sFRUsage
		{
			get { return GetDouble("FRUsage", true).Value; }
			set { SetValue("FRUsage", value, true); }
		}
		public double sFRCost
		{
			get { return GetDouble("FRCost", true).Value; }
		}
		public double sFCUsage
		{
			get { return GetDouble("FCUsage", true).Value; }
			set { SetValue("FCUsage", value, true); }
		}
		public double sFCCost
		{
			get { return GetDouble("FCCost", true).Value; }
		}
		public double sTotalUsage
		{
			get { return GetDouble("TotalUsage", true).Value; }
			set { SetValue("TotalUsage", value, true); }
		}
		public double sTotalCost
		{
			get { return GetDouble("TotalCost", true).Value; }
			set { SetValue("TotalCost", value, true); }
		}
		#endregion

		public override Domain GetDomain(Kernel.Description.Attribute aAttr)
		{
			// The non-short-circuit | evaluates both Code comparisons, but gives the same result
			// as ||. With no product, either concentration attribute gets a null domain.
			if (((CustomDescription)aAttr).Code.Equals("MixConc") | ((CustomDescription)aAttr).Code.Equals("MaintConc"))
				if (Product != null)
					return Product.GetConcentrationDomain(Product);
				else
					return null;
			return base.GetDomain(aAttr);
		}

		/// <summary>
		/// These overrides select links by relationship code, unlike ProductUsage's positional
		/// GetLink calls.
		/// </summary>
		public override DMLink ProductLink { get { return GetLink("TotalProductUsage_Product"); } }
		public override DMLink PackageLink { get { return GetLink("TotalProductUsage_ProductPackage"); } }
		public override PriceLink PriceLink { get { return GetLink("TotalProductUsage_ProductPrice") as PriceLink; } }

		/// <summary>
		/// gets concentration measure unit abreviation
		/// </summary>
		/// <param name="aAttr">MixConc or MaintConc</param>
		/// <returns></returns>
		public string GetConcMUAbr(Kernel.Description.Attribute aAttr)
		{
			// Because && binds tighter than |, this reads MixConc | (MaintConc && Product !=
			// null). For MixConc with no product, GetDomain then returns null and the method
			// returns an empty string.
			if (((CustomDescription)aAttr).Code.Equals("MixConc") | ((CustomDescription)aAttr).Code.Equals("MaintConc") && Product != null)
			{
				Domain d = GetDomain(aAttr);
				if (d == null)
					return "";
				return DataManager.GetMUAbreviation(d.ID);
			}
			return "";
		}

		#region Constructor
		public TotalProductUsage(DMObjectList aList)
			: base(aList)
		{
		}
		#endregion
	}
}
