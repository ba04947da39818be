/*
 * Records a receipt of mud that is spread over pits. It holds a mud type, a package, a base fluid,
 * optional product concentrations and a distribution of volumes per pit. ApplyToCS pushes each
 * pit's share of products, base fluid and cost into a circulation system. AddToReceivedMuds and
 * AddToVolumeAccounting report only the volumes going to pits whose status is not Nonactive. Cost
 * and price are delegated to ProductPackagePrice, using the mud type and package links.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
  [RealisationOf(RelationShips.MAFluidReceive)]
  public class MAFluidReceive : CustomActionDetail, IProductPackagePrice, IProductPackagePair
  {
    public MAFluidReceive(DMObjectList aList) : base(aList) { }

    /// <summary>
    /// Sums the Volume field over the distribution rows.
    /// </summary>
    public Object GetTotalVolume()
    {
      return Destribution.SumDouble("Volume", true);
    }

    public double sTotalVolume { get { return GetDouble("TotalVolume", true).Value; } }

    public bool AddToCost
    {
      get { return GetBoolean("AddToCost").Value; }
      set { SetValue("AddToCost", value); }
    }

    public double Cost { get { return GetDouble("Cost", true).Value; } }

    public Object GetCost()
    {
      // Converts the total volume into a package quantity before pricing. When AddToCost is false,
      // the cost is 0.0.
      return AddToCost ? ProductPackagePrice.GetCost(this, MudPackage.GetQuantity(sTotalVolume)) : 0.0;
    }
    public Object GetPrice()
    {
      return ProductPackagePrice.GetPrice(this);
    }

    public Links.PriceLink PriceLink
    {
      get {return GetLink(RelationShips.MAFluidReceive_MudPrice) as Links.PriceLink;    }
    }

    public Object GetMudBaseAlias()
    {
      // Throws if no base fluid is linked, before the alias lookup.
      ObjectRSNotSpecifiedException.Check(this, RelationShips.MAFluidReceive_MudBase);
      return ProductPriceSource.GetAlias(ProductPriceSource.Find(this), MudBase);
    }
    
    public Product MudType
    {
      get { return GetLink(RelationShips.MAFluidReceive_MudType).Object as Product; }
      set { GetLink(RelationShips.MAFluidReceive_MudType).Object = value; }
    }
    
    public ProductPackage MudPackage
    {
      get { return GetLink(RelationShips.MAFluidReceive_MudPackage).Object as ProductPackage; }
      set { GetLink(RelationShips.MAFluidReceive_MudPackage).Object = value; }
    }
    
    public Product MudBase
    {
      get { return GetLink(RelationShips.MAFluidReceive_MudBase).Object as Product; }
      set { GetLink(RelationShips.MAFluidReceive_MudBase).Object = value; }
    }
    
    public DMObjectList FluidCriteria { get { return Childs(RelationShips.MAFluidReceive_ProductsContent); } }
    
    public DMObjectList Destribution { get { return Childs(RelationShips.MAFluidReceive_Destribution); } }

    public DMLink ProductLink { get { return GetLink(RelationShips.MAFluidReceive_MudType); } }
    public DMLink PackageLink { get { return GetLink(RelationShips.MAFluidReceive_MudPackage); } }

    /// <summary>
    /// A concentration entry may not name a mud type product itself. All other links use the base
    /// rule.
    /// </summary>
    protected override bool CanBeUsed(DMLink aLink, DMObject aObject)
    {
      if (((CustomDescription)aLink.Descriptor).Code.Equals(RelationShips.OptionalConcentration_Product))
      {
        return ((Product)aObject).GroupID != DMConstants.pg_OilBaseFluidTypes &&
          ((Product)aObject).GroupID != DMConstants.pg_WaterBaseFluidTypes;
      }
      return base.CanBeUsed(aLink, aObject);
    }

    public override void ApplyToCS(CirculationSystem aSystem)
    {
      bool aRecalculateNeeded = false;
      ObjectRSNotSpecifiedException.Check(this, RelationShips.MAFluidReceive_MudBase);
      // Reads the total cost once, so every pit's share below is taken from the same figure.
      double aFinalTotalCost = this.Cost;
      // A zero total volume skips all updates. This also keeps the division in the cost share from
      // dividing by zero.
      if (sTotalVolume > 0.0)
      {
        foreach (PitVolume aPitVolume in Destribution)
        {
          double aSumPercents = 0.0;
          ObjectRSNotSpecifiedException.Check(aPitVolume, RelationShips.PitVolume_Pit);
          Pit aPit = Pit.Find(aSystem.Pits, aPitVolume.Pit.Name);
          // Volumes aimed at an active pit go into the system's active volume instead. The active
          // tank levels are then recalculated once after the loop.
          if (aPit.PitStatus.ID == PitStatus.Active)
          {
            aPit = aSystem.ActiveSytem;
            aRecalculateNeeded = true;
          }
          if (aPit.PitStatus.ID == PitStatus.Nonactive)
          {
            // Nonactive pits record the received mud as a held package quantity of the mud type.
            ProductAmountEx.AddProductAmount(aPit.HoldProducts, MudType, MudPackage, AddToCost, MudPackage.GetQuantity(aPitVolume.sVolume));
          }
          foreach (OptionalConcentration aF in FluidCriteria)
          {
            if (aF.Concentration > 0.0 && aF.Product != null)
            {
              // Each positive concentration takes its percentage of the pit volume. For 200 volume
              // with 10% and 5% products, they get 20 and 10, and the base fluid gets the
              // remaining 85%, which is 170.
              double aStep = aF.GetVolumePercents();
              aSumPercents += aStep;
              ProductContent.Add(aPit.Products, aF.Product, (aStep / 100.0) * aPitVolume.sVolume);
            }
          }
          // A total of 100% or more leaves no share for the base fluid, so it is rejected.
          if (aSumPercents >= 100.0)
          {
            throw new ObjectCustomException(this, "Summary concentration of products exceed 100.0%");
          }
          ProductContent.Add(aPit.Products, MudBase, ((100.0 - aSumPercents) / 100.0) * aPitVolume.sVolume);
          if (AddToCost)
          {
            // Cost is split in proportion to volume. A pit receiving 50 of a 200 total gets a
            // quarter of the cost.
            aPit.Cost += aPitVolume.sVolume / this.sTotalVolume * aFinalTotalCost;
          }
          if (aPit.PitStatus.ID == PitStatus.Nonactive)
          {
            // Receipts into nonactive pits are tracked separately in the pit's hold volume.
            aPit.HoldVolume.sMudRecieved += aPitVolume.sVolume;
          }
        }
        if (aRecalculateNeeded)
        {
          aSystem.RecalculateActiveTanksLevel();
        }
      }
    }

    public override void AddToReceivedMuds(DMObjectList aRecievedMuds)
    {
      // Requires a mud type, a package and a positive total volume, otherwise nothing is reported.
      if (MudType != null && MudPackage != null && sTotalVolume > 0.0)
      {
        double aSum = 0.0;
        foreach (PitVolume aPitVolume in Destribution)
        {
          ObjectRSNotSpecifiedException.Check(aPitVolume, RelationShips.PitVolume_Pit);
          // Pit status is looked up by pit name relative to Owner, not from a circulation system.
          if (MudAction.GetPitStatus(aPitVolume.Pit.Name, Owner).ID != PitStatus.Nonactive)
          {
            aSum += aPitVolume.sVolume;
          }
        }
        if (aSum > 0.0)
        {
          // The package quantity goes in the first quantity argument when the receipt adds to
          // cost, and in the second otherwise. The other one is 0.0.
          DailyProductUsage.Add(aRecievedMuds, MudType, MudPackage,
            AddToCost ? MudPackage.GetQuantity(aSum) : 0.0,
            AddToCost ? 0.0 : MudPackage.GetQuantity(aSum),
            0.0,
            0.0);
        }
      }
    }

    public override void AddToVolumeAccounting(VolumeAccounting aVolumeAccounting)
    {
      foreach (PitVolume aPitVolume in Destribution)
      {
        ObjectRSNotSpecifiedException.Check(aPitVolume, RelationShips.PitVolume_Pit);
        // Uses the same status filter as AddToReceivedMuds, so both reports count the same volume.
        if (MudAction.GetPitStatus(aPitVolume.Pit.Name, Owner).ID != PitStatus.Nonactive)
        {
          aVolumeAccounting.sMudRecieved += aPitVolume.sVolume;
        }
      }
    }

    public override string GetName()
    {
      // Builds text from the stored total volume, the volume unit abbreviation and the product
      // name.
      return String.Format("Recieve {0} ({1}) of {2}", GetAsString("TotalVolume"),
        DataManager.GetMUAbreviation(DMConstants.domain_Volume),
        ProductPackagePrice.GetProductName(this));
    }
  }
}
