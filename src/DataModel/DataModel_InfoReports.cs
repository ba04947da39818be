/*
 * Defines data objects for dated product prices, product packages, pit volumes, optional
 * concentrations and attributes, mud attributes and formation members, together with their link
 * classes and business rules. A ProductPrice owns a list of TDPrice entries, and each entry's
 * period is bounded by its neighbours. Prices are looked up for a given date, for the nearest
 * owner implementing IPriceOnDate, or for the owning Contract's actuality date. Each business-rule
 * base class resolves its data source, either the typed object itself or the owner of a DMLink,
 * and then delegates to overridable DoCheck and DoGetMessage methods. Several link classes narrow
 * the choice list or reset a dependent link when their target changes.
 */
using System;
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Domain = Kernel.Data.Domain;

namespace DataModel
{   
    /// <summary>
    /// One dated price entry inside a ProductPrice's TDPrices list; its period depends on its
    /// position (Index) in that list.
    /// </summary>
    [RealisationOf("TDPrice")]
    public class TDPrice : DMObjectEx
    {        
        /// <summary>
        /// The end date is derived as the day before the next entry's start date, so start 10 March
        /// on the next entry gives 9 March here; the last entry has no following entry and returns
        /// null (open-ended).
        /// </summary>
        public object GetEndDate()
        {
            if (Index < List.Count - 1)
            {
                DateTime? next = (List[Index + 1] as TDPrice).StartDate;
                return next.Value.Date.AddDays(-1);
            }
            return null;
        }

        public double Price
        {
            get { return GetDouble("Price", true).Value; }
            set { SetValue("Price", value, true); }
        }
        public DateTime? EndDate
        {
            // Stored attribute value, separate from the derived GetEndDate; GetTDPriceOnDate
            // compares dates against this stored value.
            get { return (DateTime?)GetValue("EndDate"); }
            set { SetValue("EndDate", value); }
        }
        public DateTime? StartDate
        {
            get { return (DateTime?)GetValue("StartDate"); }
            set { SetValue("StartDate", value); }
        }
        public ProductPrice ProductPrice
        {
            get { return Owner as ProductPrice; }
        }

        /// <summary>
        /// Entries without a start date order before dated ones: dated vs undated returns 1,
        /// undated vs dated returns -1, two undated compare equal; when both have dates the base
        /// comparison decides.
        /// </summary>
        public override int CompareTo(object other)
        {
            TDPrice tDprice = other as TDPrice;
            if (StartDate.HasValue && !tDprice.StartDate.HasValue) return 1;
            if (!StartDate.HasValue && !tDprice.StartDate.HasValue) return 0;
            if (!StartDate.HasValue && tDprice.StartDate.HasValue) return -1;
            return base.CompareTo(other);
        }

        /// <summary>
        /// StartDate is truncated to midnight before it is stored, e.g. 5 March 14:30 becomes 5
        /// March 00:00, so date comparisons in GetPriceOnDate and InternalFillNewChild work on
        /// whole days; other attributes pass through unchanged.
        /// </summary>
        public override object CalculateSource(Kernel.Description.Attribute aAttribute, object aValue)
        {
            if (aAttribute.Code.Equals("StartDate"))
            {
              aValue = (aValue != null) ? ((DateTime ?)aValue).Value.Date : aValue;
            }
            return base.CalculateSource(aAttribute, aValue);
        }

        public TDPrice(DMObjectList aList)
            : base(aList)
        {
        }
    }

    /// <summary>
    /// A product/package price owned by a Contract, holding a history of TDPrice entries whose last
    /// entry is treated as the current price.
    /// </summary>
    [RealisationOf("ProductPrice")]
    public class ProductPrice : DMObjectEx
    {
        /// <summary>
        /// Returns the trade name when it has non-blank text after trimming, otherwise the linked
        /// product's name, otherwise an empty string.
        /// </summary>
        public object GetName()
        {
            string Name = TradeName;
            if (Name.Trim().Length > 0) return Name;
            if (Product != null) return Product.Name;
            return "";
        }

        /// <summary>
        /// Current price taken from the last entry, or 0.0 when the history is empty.
        /// </summary>
        public object GetPrice()
        {
            return (LastTDPrice != null) ? LastTDPrice.Price : 0.0;
        }

         /// <summary>
         /// Price in effect at the contract's actuality date, or 0.0 when no entry can be resolved.
         /// </summary>
         public object GetActualContractPrice()
        {
          return (ActualContractTDPrice != null) ? ActualContractTDPrice.Price : 0.0;
        }

         /// <summary>
         /// Start date of the entry in effect at the contract's actuality date; null both for an
         /// empty history and for an entry with no start date.
         /// </summary>
         public object GetActualContractPriceChangeDate()
         {
           return (ActualContractTDPrice != null) ? ActualContractTDPrice.StartDate : null;
         }

        /// <summary>
        /// Null for an empty history; otherwise the entry at the end of the list, whatever its
        /// start date.
        /// </summary>
        public TDPrice LastTDPrice
        {
            get
            {
                if (TDPrices.Count <= 0) return null;
                return TDPrices.Last as TDPrice;
            }
        }

        /// <summary>
        /// Uses the contract's actuality date when it has one and falls back to the last entry when
        /// it does not; either path yields null only when TDPrices is empty.
        /// </summary>
        public TDPrice ActualContractTDPrice
        {
          get
          {
            if (Contract.ActualityDate != null)
              return GetTDPriceOnDate(Contract.ActualityDate.Value);
            return LastTDPrice;
            
          }
        }

        public DMObjectList TDPrices { get { return Childs("ProductPrice_TDPrices"); } }
        public Product Product
        {
            get { return GetLink("ProductPrice_Product").Object as Product; }
            set { GetLink("ProductPrice_Product").Object = value; }
        }
        public ProductPackage ProductPackage
        {
            get { return GetLink("ProductPrice_ProductPackage").Object as ProductPackage; }
            set { GetLink("ProductPrice_ProductPackage").Object = value; }
        }
        public string Name
        {
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
        }
        public double Price
        {
            get { return GetDouble("Price", true).Value; }
        }
        public string TradeName
        {
            get { return GetAsString("TradeName"); }
            set { SetValue("TradeName", value); }
        }
        
        public Contract Contract
        { get { return Owner as Contract; } }

        /// <summary>
        /// Walks up the Owner chain starting from aObject itself and returns the first object
        /// implementing IPriceOnDate, or null when the chain ends without one.
        /// </summary>
        static public IPriceOnDate FindOwnerWithPriceOnDate(DMObject aObject)
        {
            if (aObject != null)
            {
                if (aObject is IPriceOnDate) return aObject as IPriceOnDate;
                else if (aObject.Owner != null) return FindOwnerWithPriceOnDate(aObject.Owner);
            }
            return null;
        }

        /// <summary>
        /// Returns the first entry whose Product and ProductPackage both equal the arguments under
        /// ==, so a null package matches entries that also have no package; null when nothing
        /// matches.
        /// </summary>
        static public ProductPrice Find(DMObjectList aList, Product product, ProductPackage package)
        {
            foreach (ProductPrice prodPrice in aList) {
                if ((prodPrice.Product == product) && (prodPrice.ProductPackage == package)) return prodPrice;
            }
            return null;
        }

        /// <summary>
        /// A new price starts with an empty trade name and one price entry, so the history is never
        /// empty at creation; BR_TDPrice_Delete blocks deleting that entry at index 0.
        /// </summary>
        protected override void InternalFillNew()
        {
            TradeName = "";
            TDPrices.New();
        }

        /// <summary>
        /// Gives each added entry after the first a start date: today, or the day after the
        /// previous entry's start when that start is today or later. Example: previous starts 20
        /// May, today 15 May → 21 May; previous starts 1 May → 15 May. The entry at index 0 keeps
        /// no start date.
        /// </summary>
        protected override void InternalFillNewChild(DMObject aChild)
        {
            if (aChild is TDPrice)
            {
                TDPrice tdp = aChild as TDPrice;
                if (tdp.Index > 0)
                {
                    DateTime dtn = DateTime.Now;
                    DateTime dt = dtn.Date;
                    DateTime? dtp = (TDPrices[tdp.Index - 1] as TDPrice).StartDate;
                    // The <= keeps two entries from starting on the same day; dtp without a value
                    // falls to the else branch and uses today.
                    if (dtp.HasValue && (dt <= dtp.Value))
                    {
                        tdp.StartDate = dtp.Value.Date.AddDays(1);
                    }
                    else tdp.StartDate = dt;
                }
            }
        }


        /// <summary>
        /// A single entry is returned regardless of date. Otherwise the scan runs from last to
        /// first and picks the first entry that has no start date or starts on or before aDate.
        /// With starts (none, 1 Mar, 1 Apr), 15 Mar skips April and returns the 1 Mar price, while
        /// 20 Feb reaches the undated first entry. An empty list returns 0.
        /// </summary>
        public double GetPriceOnDate(DateTime aDate)
        {
            if (TDPrices.Count == 1) return (TDPrices.First as TDPrice).Price;

            for (int i = TDPrices.Count - 1; i >= 0; i--)
            {
                TDPrice tdprice = TDPrices[i] as TDPrice;
                if ((!tdprice.StartDate.HasValue) || (tdprice.StartDate.Value <= aDate)) return tdprice.Price;
            }
            return 0;
        }

        /// <summary>
        /// Prices by the date of the nearest IPriceOnDate owner; with no such owner it returns the
        /// stored Price attribute instead.
        /// </summary>
        public double GetPriceOnDate(DMObject aObject)
        {
            IPriceOnDate owner = FindOwnerWithPriceOnDate(aObject);
            if (owner == null) return Price;
            return GetPriceOnDate(owner.PriceDate);
        }

        /// <summary>
        /// Matching uses the stored EndDate values. The first entry matches when it has no EndDate
        /// or aDate is on or before it. Middle entries match when aDate lies within
        /// StartDate..EndDate inclusive and need both values set. The last entry is never tested
        /// inside the loop.
        /// </summary>
        public TDPrice GetTDPriceOnDate(DateTime aDate)
        {
            foreach (TDPrice p in this.TDPrices)
            {
              // Reference comparison with the list's first item identifies the opening entry,
              // whose lower bound is open.
              if (p == p.List.First)
              {
                if (p.EndDate != null)
                {
                  if (aDate <= p.EndDate)
                    return p;
                  else
                    continue;
                }
                else
                  return p;
              }
              else if (p != p.List.Last)
              {
                if (aDate >= p.StartDate.Value && aDate <= p.EndDate.Value)
                  return p;

              }
            }
          
              // Any date not matched above, for example one later than every middle entry's
              // EndDate, resolves to the last entry; only an empty list gives null.
              if (TDPrices.Count <= 0) return null;
              return TDPrices.Last as TDPrice; 
        }

        /// <summary>
        /// Unlike GetPriceOnDate(DMObject), this overload returns null when no IPriceOnDate owner
        /// exists rather than falling back.
        /// </summary>
        public TDPrice GetTDPriceOnDate(DMObject aObject)
        {
          IPriceOnDate owner = FindOwnerWithPriceOnDate(aObject);
          if (owner != null) return GetTDPriceOnDate(owner.PriceDate);
          return null;
        }

        /// <summary>
        /// The business-rule messages embed this text through their '{1}' placeholder; the
        /// descriptor name is used when Name is empty.
        /// </summary>
        public override string ToString()
        {
            if (Name.Length > 0) return Name;
            return this.Descriptor.Name;
        }

        public ProductPrice(DMObjectList aList)
            : base(aList)
        {
        }
    }
}

namespace DataModel.Links
{
    /// <summary>
    /// Link from a ProductPrice to its Product. Changing the product clears the package, because a
    /// ProductPackage belongs to its owning Product and the old package would no longer fit.
    /// </summary>
    [RealisationOf("ProductPrice_Product")]
    public class ProductPrice_Product : DMLink
    {
        public ProductPrice ProductPrice { get { return Owner as ProductPrice; } }

        protected override void OnLinkChanged(DMObject aOldValue)
        {
            ProductPrice.ProductPackage = null;
        }

        public ProductPrice_Product(DMObject aOwner, RelationShip aDescriptor)
            : base(aOwner, aDescriptor)
        {
        }
    }
}

namespace DataModel.BusinessRules
{
    /// <summary>
    /// Base rule for TDPrice checks; by default it passes and has an empty message until a subclass
    /// overrides DoCheck and DoGetMessage.
    /// </summary>
    public class BR_TDPrice : CustomBusinessRule
    {
        public virtual bool DoCheck(TDPrice TDP)
        {
            return true;
        }

        public virtual string DoGetMessage(string brName, TDPrice TDP)
        {
            return "";
        }

        /// <summary>
        /// Accepts a TDPrice directly or a DMLink owned by one; any other source throws
        /// BRCantBeApliedException instead of returning false.
        /// </summary>
        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            TDPrice tdp = aDataSource as TDPrice;
            tdp = ((tdp == null) && (aDataSource is DMLink)) ? (aDataSource as DMLink).Owner as TDPrice : tdp;
            if (tdp != null) return DoCheck(tdp);
            else throw new BRCantBeApliedException(aBusinessRule, aDataSource);
        }

        /// <summary>
        /// Resolves the source as Check does but never throws, so DoGetMessage may receive null for
        /// an unsupported source.
        /// </summary>
        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            TDPrice tdp = aDataSource as TDPrice;
            tdp = ((tdp == null) && (aDataSource is DMLink)) ? (aDataSource as DMLink).Owner as TDPrice : tdp;
            return DoGetMessage(aBusinessRule.Name, tdp);
        }
    }

    /// <summary>
    /// Same resolution pattern as BR_TDPrice, applied to ProductPrice objects.
    /// </summary>
    public class BR_ProductPrice : CustomBusinessRule
    {
        public virtual bool DoCheck(ProductPrice PP)
        {
            return true;
        }

        public virtual string DoGetMessage(string brName, ProductPrice PP)
        {
            return "";
        }

        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            ProductPrice pp = aDataSource as ProductPrice;
            pp = ((pp == null) && (aDataSource is DMLink)) ? (aDataSource as DMLink).Owner as ProductPrice : pp;
            if (pp != null) return DoCheck(pp);
            else throw new BRCantBeApliedException(aBusinessRule, aDataSource);
        }

        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            ProductPrice pp = aDataSource as ProductPrice;
            pp = ((pp == null) && (aDataSource is DMLink)) ? (aDataSource as DMLink).Owner as ProductPrice : pp;
            return DoGetMessage(aBusinessRule.Name, pp);
        }
    }

    [RealisationOf("BR_TDPrice_Delete")]
    public class BR_TDPrice_Delete : BR_TDPrice
    {
        public override bool DoCheck(TDPrice TDP)
        {
            // Fails only for the entry at index 0, the initial price created by InternalFillNew.
            return TDP.Index > 0;
        }

        public override string DoGetMessage(string brName, TDPrice TDP)
        {
            return String.Format("You can not delete the initial price of {0} '{1}'", TDP.ProductPrice.Descriptor.Name, TDP.ProductPrice);
        }
    }

    [RealisationOf("BR_TDPrice_Price_NotLessThanZero")]
    public class BR_TDPrice_Price_NotLessThanZero : BR_TDPrice
    {
        public override bool DoCheck(TDPrice TDP)
        {
            return TDP.Price >= 0;
        }

        public override string DoGetMessage(string brName, TDPrice TDP)
        {
            return "The price should be not less than zero";
        }
    }

    [RealisationOf("BR_ProductPrice_PriceNotDefined")]
    public class BR_ProductPrice_PriceNotDefined : BR_ProductPrice
    {
        public override bool DoCheck(ProductPrice PP)
        {
            // Fails only when the price history is empty.
            return PP.LastTDPrice != null;
        }

        public override string DoGetMessage(string brName, ProductPrice PP)
        {
            return String.Format("The price of {0} '{1}' is not defined", PP.Descriptor.Name, PP);
        }
    }

    [RealisationOf("BR_ProductPrice_Price_NotLessThanZero")]
    public class BR_ProductPrice_Price_NotLessThanZero : BR_ProductPrice
    {
        public override bool DoCheck(ProductPrice PP)
        {
            // An empty history passes here and is left to BR_ProductPrice_PriceNotDefined, so the
            // two rules never both report the same case.
            if (PP.LastTDPrice == null) return true;
            return PP.LastTDPrice.Price >= 0;
        }

        public override string DoGetMessage(string brName, ProductPrice PP)
        {
            return String.Format("The price of {0} '{1}' should be not less than zero", PP.Descriptor.Name, PP);
        }
    }

    [RealisationOf("BR_ProductPrice_ActualContractPriceNotDefined")]
      public class BR_ProductPrice_ActualContractPriceNotDefined : BR_ProductPrice
    {
        public override bool DoCheck(ProductPrice PP)
        {
          // Because ActualContractTDPrice falls back to the last entry, this fails only when
          // TDPrices is empty.
          return PP.ActualContractTDPrice !=null;
        }

        public override string DoGetMessage(string brName, ProductPrice PP)
        {
          return String.Format("The price of {0} '{1}' is not defined", PP.Descriptor.Name, PP);
        }
    }
 
    [RealisationOf("BR_ProductPrice_ActualContractPrice_NotLessThanZero")]
      public class BR_ProductPrice_ActualContractPrice_NotLessThanZero : BR_ProductPrice
    {
        public override bool DoCheck(ProductPrice PP)
        {
          // Passes when no entry resolves, leaving that case to
          // BR_ProductPrice_ActualContractPriceNotDefined.
          if (PP.ActualContractTDPrice == null) return true;
          return PP.ActualContractTDPrice.Price >= 0;
        }

        public override string DoGetMessage(string brName, ProductPrice PP)
        {
          return String.Format("The price of {0} '{1}' should be not less than zero", PP.Descriptor.Name, PP);
        }
    }
}

namespace DataModel
{
    [RealisationOf("PackageType")]
    public class PackageType : DMObjectEx
    {
        public string Name
        {
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
        }

        /// <summary>
        /// Global list of package types read from the DataManager under the code "DM_PackageTypes".
        /// </summary>
        public static DMObjectList Objects(DataManager dm)
        {
            return dm.GetObjects("DM_PackageTypes");
        }

        public PackageType(DMObjectList aList)
            : base(aList)
        {
        }
    }

    /// <summary>
    /// A packaging of a Product (its Owner): a quantity in a measure unit plus a package type.
    /// </summary>
    [RealisationOf("ProductPackage")]
    public class ProductPackage : DMObjectEx
    {
        public ProductPackage(DMObjectList aList)
            : base(aList)
        {
        }

        /// <summary>
        /// Display name. With the pckt_None package type it shows only the measure, or quantity and
        /// measure unless the quantity is 1; otherwise it shows the form "type (quantity measure)",
        /// e.g. type Bag, 25, kg → "Bag (25 kg)". Missing links fall back to placeholder words.
        /// </summary>
        public object GetName()
        {
            string measure = (QuantityMU != null) ? QuantityMU.Abbreviaty : "Unknown measure";
            if ((PackageType != null) && (PackageType.ID == DMConstants.pckt_None))
            {
                if (ProductQuantity == 1) return measure;
                return String.Format("{0} {1}", ProductQuantity, measure);
            }
            string packtype = (PackageType != null) ? PackageType.Name : "Unknown package";
            return String.Format("{0} ({1} {2})", packtype, ProductQuantity, measure);
        }

        /// <summary>
        /// Requires the unit link and a quantity value within bounds. A volume unit is converted to
        /// base and multiplied by SpecificGravity and 1000, e.g. base 0.02 with gravity 1.5 → 30.
        /// Other units return the base quantity directly.
        /// </summary>
        public object GetWeight()
        {
            ObjectRSNotSpecifiedException.Check(this, "ProductPackage_QuantityMU");
            ObjectValueOutOfBoundsException.Check(this, "QuantityProduct", 0.0);
            if (QuantityMU.Owner.ID == DMConstants.m_Volume) 
                return QuantityMU.ToBase(ProductQuantity) * Product.SpecificGravity * 1000;
            else return QuantityMU.ToBase(ProductQuantity);
        }
        
       
        public MeasureUnit QuantityMU
        {
            get { return GetLink("ProductPackage_QuantityMU").Object as MeasureUnit; }
            set { GetLink("ProductPackage_QuantityMU").Object = value; }
        }
        public PackageType PackageType
        {
            get { return GetLink("ProductPackage_PackageType").Object as PackageType; }
            set { GetLink("ProductPackage_PackageType").Object = value; }
        }        
        public double Weight
        {
            get { return GetDouble("Weight", true).Value; }
            set { SetValue("Weight", value, true); }
        }
        public double ProductQuantity
        {
            get { return GetDouble("QuantityProduct", true).Value; }
            set { SetValue("QuantityProduct", value, true); }
        }
        public string Name
        {
             get { return GetAsString("Name"); }
        }
        public Product Product
        {
            get { return Owner as Product; }
        }

        /// <summary>
        /// Inverse of GetWeight. A volume unit gives the base quantity as is; otherwise the base
        /// quantity is divided by SpecificGravity and 1000, e.g. 30 / 1.5 / 1000 = 0.02. The
        /// gravity is bounds-checked first because it is a divisor.
        /// </summary>
        public double GetVolume()
        {
            CheckAttributeBusinesRulles("QuantityProduct", true);
            ObjectRSNotSpecifiedException.Check(this, "ProductPackage_QuantityMU");
            if (QuantityMU.Owner.ID == DMConstants.m_Volume) return QuantityMU.ToBase(ProductQuantity);
            ObjectValueOutOfBoundsException.Check(Product, "SpecificGravity", 0.0);
            return QuantityMU.ToBase(ProductQuantity) / Product.SpecificGravity / 1000;
        }

        /// <summary>
        /// Number of packages needed for a volume: volume divided by one package's volume,
        /// converted into the DataManager's unit system for the quantity domain.
        /// </summary>
        public double GetQuantity(double volume)
        {
            return (double)UnitSystem.GetValueInUS(DataManager.UnitSystem, DMConstants.domain_Quantity, volume / GetVolume());
        }

        /// <summary>
        /// False when the unit or its owning measure is missing, so it never throws on an unset
        /// link.
        /// </summary>
        public bool IsMassMeasure
        {
          get
          {
            return (QuantityMU != null) && (QuantityMU.Owner != null) && (QuantityMU.Owner.ID == DMConstants.m_Mass);
          }
        }

        public bool IsVolumeMeasure
        {
          get
          {
            return (QuantityMU != null) && (QuantityMU.Owner != null) && (QuantityMU.Owner.ID == DMConstants.m_Volume);
          }
        }
        
    }
}

namespace DataModel.Links
{
    [RealisationOf("ProductPackage_QuantityMU")]
    public class ProductPackage_QuantityMU : DMLink
    {
        public ProductPackage ProductPackage { get { return Owner as ProductPackage; } }

        /// <summary>
        /// Offers mass units for dry products and volume units for liquid products, matching the
        /// branches in GetWeight and GetVolume; any other or missing product type gives null.
        /// </summary>
        public override DMObjectList GetList()
        {
            if (ProductPackage.Product.ProductType != null)
            {
                if (ProductPackage.Product.ProductType.ID == DMConstants.productType_Dry)
                    return (ProductPackage.DataManager.Measures.GetObject(DMConstants.m_Mass) as Measure).MeasureUnits;
                if (ProductPackage.Product.ProductType.ID == DMConstants.productType_Liquid)
                    return (ProductPackage.DataManager.Measures.GetObject(DMConstants.m_Volume) as Measure).MeasureUnits;
            }
            return null;
        }

        public ProductPackage_QuantityMU(DMObject aOwner, RelationShip aDescriptor)
            : base(aOwner, aDescriptor)
        {
        }
    }
}

namespace DataModel.BusinessRules
{
    /// <summary>
    /// Same resolution pattern as BR_TDPrice, applied to ProductPackage objects.
    /// </summary>
    public class BR_ProductPackage : CustomBusinessRule
    {
        public virtual bool DoCheck(ProductPackage PP)
        {
            return true;
        }

        public virtual string DoGetMessage(string brName, ProductPackage PP)
        {
            return "";
        }

        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            ProductPackage pp = aDataSource as ProductPackage;
            pp = ((pp == null) && (aDataSource is DMLink)) ? (aDataSource as DMLink).Owner as ProductPackage : pp;
            if (pp != null) return DoCheck(pp);
            else throw new BRCantBeApliedException(aBusinessRule, aDataSource);
        }

        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            ProductPackage pp = aDataSource as ProductPackage;
            pp = ((pp == null) && (aDataSource is DMLink)) ? (aDataSource as DMLink).Owner as ProductPackage : pp;
            return DoGetMessage(aBusinessRule.Name, pp);
        }
    }

    [RealisationOf("BR_ProductPackage_QuantityProduct_GreaterThanZero")]
    public class BR_ProductPackage_QuantityProduct_GreaterThanZero : BR_ProductPackage
    {
        public override bool DoCheck(ProductPackage PP)
        {
            return PP.ProductQuantity > 0;
        }

        public override string DoGetMessage(string brName, ProductPackage PP)
        {
            // AttributeName supplies the display name of the QuantityProduct attribute for the
            // message.
            return String.Format("{0} of {1} '{2}' should be greater than zero", PP.AttributeName("QuantityProduct"), PP.Descriptor.Name, PP);
        }
    }
}

namespace DataModel
{
    [RealisationOf("PitVolume")]
    public class PitVolume : DMObject
    {
        public PitVolume(DMObjectList aList)
            : base(aList)
        {
        }

        /// <summary>
        /// Maps onto the stored "Volume" attribute.
        /// </summary>
        public double sVolume
        {
            get { return GetDouble("Volume", true).Value; }
            set { SetValue("Volume", value, true); }
        }
        public Pit Pit
        {
            get { return GetLink("PitVolume_Pit").Object as Pit; }
            set { GetLink("PitVolume_Pit").Object = value; }
        }  
        /// <summary>
        /// First entry whose linked pit has exactly this name (case-sensitive Equals); entries
        /// without a pit are skipped, and null is returned when none match.
        /// </summary>
        static public PitVolume Find(DMObjectList aList, string aPitName)
        {
            foreach (PitVolume pitVol in aList)
            {
                if ((pitVol.Pit != null) && (pitVol.Pit.Name.Equals(aPitName))) return pitVol;
            }
            return null;
        }
    }

}

namespace DataModel.Links
{
    public class CustomPitLink : DMLink
    {
        public CustomPitLink(DMObject aOwner, RelationShip aDescriptor)
            : base(aOwner, aDescriptor)
        {
        }
        
        /// <summary>
        /// Choices are the pits of the rig belonging to the nearest AWD parent of the owner; null
        /// when no AWD parent exists.
        /// </summary>
        public override DMObjectList GetList()
        {
            AWD awd = Owner.GetParent("AWD") as AWD;
            if (awd != null) return awd.Rig.Pits;
            return null;
        }
    }

    /// <summary>
    /// Pit link of a PitVolume, restricted to the AWD rig's pits by CustomPitLink.
    /// </summary>
    [RealisationOf("PitVolume_Pit")]
    public class PitVolumePit : CustomPitLink
    {
        public PitVolumePit(DMObject aOwner, RelationShip aDescriptor)
            : base(aOwner, aDescriptor)
        {
        }
    }
}

namespace DataModel
{
    [RealisationOf("OptionalConcentration")]
    public class OptionalConcentration : DMObject
    {       
        public double Concentration
        {
            get { return GetDouble("Concentration", true).Value; }
            set { SetValue("Concentration", value, true); }
        }
        public MeasureUnit MeasureUnit 
        {
            get { return GetLink("OptionalConcentration_MeasureUnit").Object as MeasureUnit; }
            set { GetLink("OptionalConcentration_MeasureUnit").Object = value; }
        }
        public Product Product 
        {
            get { return GetLink("OptionalConcentration_Product").Object as Product; }
            set { GetLink("OptionalConcentration_Product").Object = value; }
        }

        /// <summary>
        /// Requires the product link to be set, then looks up the product's alias in the
        /// ProductPriceSource found for this object.
        /// </summary>
        public object GetProductAlias()
        {
          ObjectRSNotSpecifiedException.Check(this, "OptionalConcentration_Product");
          return ProductPriceSource.GetAlias(ProductPriceSource.Find(this), Product);
        }

        public OptionalConcentration(DMObjectList aList)
            : base(aList)
        {
        }

        /// <summary>
        /// Converts the concentration to volume percent. A volume-concentration unit is converted
        /// to base and multiplied by 100. Otherwise the value is divided by SpecificGravity and
        /// 1000 and then multiplied by 100, e.g. 15 / 1.5 / 1000 * 100 = 1.0.
        /// </summary>
        public double GetVolumePercents()
        {
            ObjectRSNotSpecifiedException.Check(this, "OptionalConcentration_MeasureUnit");
            if (MeasureUnit.Owner.ID == DMConstants.m_VolumeConcentration) return MeasureUnit.ToBase(Concentration) * 100;
            ObjectValueOutOfBoundsException.Check(Product, "SpecificGravity", 0.0);
            return MeasureUnit.ToBase(Concentration) / Product.SpecificGravity / 1000 * 100;
        }
  }


    
}

namespace DataModel.Links
{
    [RealisationOf("OptionalConcentration_MeasureUnit")]
    public class OptionalConcentrationMeasureUnit : DMLink
    {
        public OptionalConcentrationMeasureUnit(DMObject aOwner, RelationShip aDescriptor)
            : base(aOwner, aDescriptor)
        {
        }

        /// <summary>
        /// The unit list depends on the product's ConcentrationType: 1 selects volume-concentration
        /// units and any other value selects density units; with no product there is no list.
        /// </summary>
        public override DMObjectList GetList()
        {
            if ((Owner as OptionalConcentration).Product == null) return null;
            if ((Owner as OptionalConcentration).Product.ConcentrationType == 1)
            {
                return (Owner.DataManager.Measures.GetObject(DMConstants.m_VolumeConcentration) as Measure).MeasureUnits;
            }
            else
            {
                return (Owner.DataManager.Measures.GetObject(DMConstants.m_Density) as Measure).MeasureUnits;              
            }
        }
    }

    [RealisationOf("OptionalConcentration_Product")]
    public class OptionalConcentrationProduct : DMLink
    {
        public OptionalConcentrationProduct(DMObject aOwner, RelationShip aDescriptor)
            : base(aOwner, aDescriptor)
        {
        }

        /// <summary>
        /// Clears the unit when the product is removed or its ConcentrationType differs from the
        /// old product's, since the valid unit list in OptionalConcentrationMeasureUnit changes; a
        /// first assignment (no old product) keeps the unit.
        /// </summary>
        protected override void OnLinkChanged(DMObject aOldValue)
        {
            if ((Owner.Product == null) ||
                ((aOldValue != null) && Owner.Product.ConcentrationType != (aOldValue as Product).ConcentrationType))
            {
                Owner.MeasureUnit = null;
            }
        }

        /// <summary>
        /// Hides the base Owner with a typed view so the handler above can reach Product and
        /// MeasureUnit directly.
        /// </summary>
        public new OptionalConcentration Owner
        {
            get { return base.Owner as OptionalConcentration; }
        }
    }
}

namespace DataModel
{
    [RealisationOf("OptionalAttribute")]
    public class OptionalAttribute : DMObject
    {
        public OptionalAttribute(DMObjectList aList)
            : base(aList)
        {
        }

        public double Value
        {
            get { return GetDouble("Value", false).Value; }
            set { SetValue("Value", value); }
        }
        public string Name
        {
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
        }
        public string Unit
        {
            get { return GetAsString("MeasureUnit"); }
            set { SetValue("MeasureUnit", value); }
        }

        /// <summary>
        /// Appends the unit in parentheses only when one is set, e.g. Name "Viscosity" and Unit
        /// "cP" → "Viscosity (cP)".
        /// </summary>
        public object GetNameWithMU()
        {
            if (Unit == string.Empty) return Name;
            return String.Format("{0} ({1})", Name, Unit);
        }

        /// <summary>
        /// Case-insensitive name match against the given attribute's Name; returns the first hit or
        /// null.
        /// </summary>
        static public OptionalAttribute Find(DMObjectList aList, OptionalAttribute aAttribute)
        {
            foreach (OptionalAttribute oa in aList)
            {
                if (String.Compare(aAttribute.Name, oa.Name, true) == 0) return oa;
            }
            return null;
        }

        /// <summary>
        /// Same case-insensitive lookup, using a plain name string.
        /// </summary>
        static public OptionalAttribute Find(DMObjectList aList, string aAttribute)
        {
            foreach (OptionalAttribute oa in aList)
            {
                if (String.Compare(aAttribute, oa.Name, true) == 0) return oa;
            }
            return null;
        }
    }

    [RealisationOf("MudAttribute")]
    public class MudAttribute : DMObject
    {
        public string Name
        {
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
        }
        public Domain Domain
        {
            get { return GetLink("MudAttribute_Domain").Object as Domain; }
            set { GetLink("MudAttribute_Domain").Object = value; }
        }

        public MudAttribute(DMObjectList aList)
            : base(aList)
        {
        }
    }
}

namespace DataModel.Links
{
    /// <summary>
    /// The target is not stored but derived from the attribute's Domain: the DataManager's measure
    /// unit for that domain ID, or null when no domain is set.
    /// </summary>
    [RealisationOf("MudAttribute_MeasureUnit")]
    public class MudAttribute_MeasureUnit : DMLink
    {
        protected override DMObject GetObject()
        {
            Domain d = (Owner as MudAttribute).Domain;
            if (d == null) return null;
            return Owner.DataManager.GetDomainMeasureUnit(d.ID);
        }

        public MudAttribute_MeasureUnit(DMObject aOwner, RelationShip aDescriptor)
            : base(aOwner, aDescriptor)
        {
        }
    }
}

namespace DataModel
{
    /// <summary>
    /// A named member whose Owner is its Formation.
    /// </summary>
    [RealisationOf("FormationMember")]
    public class FormationMember : DMObject
    {
        public string Name
        {
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
        }
        public Formation Formation
        {
             get { return Owner as Formation; }
        }
        public FormationMember(DMObjectList aList) : base(aList) { }
    }

}
