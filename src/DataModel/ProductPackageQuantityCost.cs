/*
 * Computes quantity, price and cost for priced product-package entries; UsedProduct is an entry
 * whose quantity follows from its owner. Each value is read through a CalcVal built in the
 * constructor around a private calculation. Cost is quantity times the price valid for this
 * object's date, with attribute business rules checked along the way. For a used product, the
 * chain runs: concentration from the owner, then weight, then volume from the product, then
 * quantity via ProductPackagePair.
 */
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Script;
using DataModel.Links;

namespace DataModel
{
  public abstract class ProductPackageQuantityCost: ProductPackagePrice
  {
    private CalcVal        cvCost;
    private CalcVal        cvPrice;
    private CalcVal        cvQuantity;

    public ProductPackageQuantityCost(DMObjectList aList) : base(aList)
    {
      // The Get methods read values through these wrappers rather than calling the Calc methods
      // directly.
      cvCost = new CalcVal(this, new CalcValueProc(CalcCost));
      cvPrice = new CalcVal(this, new CalcValueProc(CalcPrice));
      cvQuantity = new CalcVal(this, new CalcValueProc(CalcQuantity));
    }

	  #region Calculation

    public object GetName()
    {
      // The display name prefers the price entry's name, then the product's name, then an empty
      // string.
      if (Price == null)
      {
        if (Product == null)
          return "";
        else
          return Product.Name;
      }
      else
        return Price.Name;
    }
    
    private object CalcCost()
    {
      // Quantity rules are checked first. A zero quantity then gives zero cost without needing any
      // price.
      double q = (double)GetQuantity();
      CheckAttributeBusinesRulles("Quantity", true);
      if (q == 0)
        return 0.0;
      double? p = (double?)GetPrice();
      // A nonzero quantity with no price is an error rather than a zero cost; for example,
      // quantity 4 at price 2.5 gives 10.
      if (p == null)
        throw new System.ApplicationException(string.Format("The price of {0} '{1}' is not defined", Descriptor.Name, this));
      CheckAttributeBusinesRulles("Price", true);
      return q * p.Value;
    }

    public object GetCost()
    {
		  return cvCost.GetCalcValue();
    }

    private object CalcPrice()
    {
      // Without a price link, the exception message is read through this object's indexer using
      // the price link descriptor's code.
      if (Price == null)
        throw new System.ApplicationException(this[((CustomDescription)PriceLink.Descriptor).Code]);
      // A price entry with no price for this object's date yields null, which CalcCost then
      // reports as undefined.
      TDPrice p = Price.GetTDPriceOnDate(this);
      return p == null ? (double?)null : p.Price;
    }

    public object GetPrice()
    {
      return cvPrice.GetCalcValue();
    }

    public object GetQuantity()
    {
      return cvQuantity.GetCalcValue();
    }

    /// <summary>
    /// The base quantity is 0, so any subclass that does not override this always has zero cost.
    /// </summary>
    protected virtual object CalcQuantity()
    {
      return 0.0;
    }

    #endregion Calculation

    #region Attributes

    public string Name
    {
      get { return GetAsString("Name"); }
    }

    public double? Cost
    {
      get { return GetDouble("Cost", false); }
    }

    public double? Quantity
    {
      get { return GetDouble("Quantity", false); }
    }

    public double? PriceValue
    {
      get { return GetDouble("Price", false); }
    }

    #endregion Attributes

    public override string ToString()
    {
      // Falls back to the list descriptor's name when the name is empty.
      return Name.Length > 0 ? Name : List.Descriptor.Name;
    }
  }

  [RealisationOf("UsedProduct")]
  public class UsedProduct: ProductPackageQuantityCost
  {
    public UsedProduct(DMObjectList aList) : base(aList) {}

    #region Calculation

    public object GetVolume()
    {
      // A zero weight gives zero volume without needing a product; otherwise the product link must
      // be set.
      double w = (double)GetWeight();
      CheckAttributeBusinesRulles("Weight", true);
      if (w == 0)
        return 0.0;
      ObjectRSNotSpecifiedException.Check(this, "UsedProduct_Product");
      return Product.GetVolume(Product, w);
    }

    public object GetWeight()
    {
      double c = (double)GetConcentration();
      CheckAttributeBusinesRulles("Concentration", true);
      if (c == 0)
        return 0.0;
      // Weight is the owner's initial fluid volume times concentration; for example, 50 * 0.02 =
      // 1.
      return UsedProductOwner.GetInitialFluidVolume() * c;
    }

    public object GetFluidVolume()
    {
      return UsedProductOwner.GetInitialFluidVolume();
    }

    public object GetConcentration()
    {
      return UsedProductOwner.GetConcentration(this);
    }

    public object GetTotalConcentration()
    {
      return UsedProductOwner.GetTotalConcentration(this);
    }

    protected override object CalcQuantity()
    {
      // A zero volume gives zero quantity; otherwise ProductPackagePair turns the volume into a
      // quantity for this entry.
      double v = (double)GetVolume();
      CheckAttributeBusinesRulles("Volume", true);
      if (v == 0)
        return 0.0;
      return ProductPackagePair.GetQuantity(this, (double)GetVolume());
    }

    #endregion Calculation

    #region Attributes

    public double? Weight
    {
      get { return GetDouble("Weight", false); }
    }

    public double? Volume
    {
      get { return GetDouble("Volume", false); }
    }

    public double? FluidVolume
    {
      get { return GetDouble("FluidVolume", false); }
    }

    public double? Concentration
    {
      get { return GetDouble("Concentration", false); }
    }

    public double? sWeight
    {
      get { return GetDouble("Weight", true); }
    }

    public double? sVolume
    {
      get { return GetDouble("Volume", true); }
    }

    public double? sFluidVolume
    {
      get { return GetDouble("FluidVolume", true); }
    }

    public double? sConcentration
    {
      get { return GetDouble("Concentration", true); }
    }

    public double? sTotalConcentration
    {
      get { return GetDouble("TotalConcentration", true); }
    }

    #endregion Attributes

    public override DMLink ProductLink
    {
      get { return GetLink(@"UsedProduct_Product"); }
    }

    public override DMLink PackageLink
    {
      get { return GetLink(@"UsedProduct_ProductPackage"); }
    }

    public override PriceLink PriceLink
    {
      get { return GetLink(@"UsedProduct_ProductPrice") as PriceLink; }
    }

    public IUsedProductOwner UsedProductOwner
    {
      get
      {
        // Every owner-based value, including fluid volume, concentrations and weight, fails with
        // this exception when the owner lacks the interface.
        if (!(Owner is IUsedProductOwner))
          throw new ObjectCustomException(Owner, "Object not support interface IUsedProductOwner");
        return Owner as IUsedProductOwner;
      }
    }

  }
}
