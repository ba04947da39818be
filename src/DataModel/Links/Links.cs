/*
 * Link classes for a fluid receive's mud type, package, price and base fluid. The mud type link
 * accepts only products from the oil-base or water-base fluid type groups. The base fluid link
 * accepts a product only when a mud type is set, the price source gives the product a non-empty
 * alias, and the product's group matches the mud type's family. Changing the mud type re-checks
 * the current base fluid and clears it if it no longer fits.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.Links
{
  /// <summary>
  /// MAFluidReceive_MudType
  /// </summary>
  [RealisationOf(RelationShips.MAFluidReceive_MudType)]
  public class FRMudType : ProductLink
  {
    public FRMudType(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
    /// <summary>
    /// The base fluid rule depends on the mud type, so a new type can invalidate the stored base.
    /// For example, switching from a water-base type to an oil-base type clears a water base fluid.
    /// </summary>
    protected override void OnLinkChanged(DMObject aOldValue)
    {
      base.OnLinkChanged(aOldValue);
      if (((MAFluidReceive)Owner).MudBase != null &&
        !Owner.GetLink(RelationShips.MAFluidReceive_MudBase).CanBeUsed(((MAFluidReceive)Owner).MudBase))
      {
        ((MAFluidReceive)Owner).MudBase = null;
      }
    }
    protected override bool InternalCanBeUsed(DMObject aObject)
    {
      return ((Product)aObject).GroupID == DMConstants.pg_OilBaseFluidTypes ||
        ((Product)aObject).GroupID == DMConstants.pg_WaterBaseFluidTypes;
    }
  }

  /// <summary>
  /// MAFluidReceive_MudPackage
  /// </summary>
  [RealisationOf(RelationShips.MAFluidReceive_MudPackage)]
  public class FRMudPackage : PackageLink
  {
    public FRMudPackage(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
  }

  /// <summary>
  /// MAFluidReceive_MudPrice
  /// </summary>
  [RealisationOf(RelationShips.MAFluidReceive_MudPrice)]
  public class FRMudPrice : PriceLink
  {
    public FRMudPrice(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
  }

  /// <summary>
  /// MAFluidReceive_MudBase
  /// </summary>
  [RealisationOf(RelationShips.MAFluidReceive_MudBase)]
  public class FRMudBase : DMLink
  {
    public FRMudBase(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
    protected override bool InternalCanBeUsed(DMObject aObject)
    {
      MAFluidReceive aFR = ((MAFluidReceive)Owner);
      // A water-base type pairs only with the water base fluid group, and an oil-base type only
      // with the oil base fluid group. A null mud type rejects every candidate.
      return ((aFR.MudType != null) && (ProductPriceSource.FindAlias(ProductPriceSource.Find(aFR), (Product)aObject) != String.Empty) &&
        ((aFR.MudType.GroupID == DMConstants.pg_WaterBaseFluidTypes && ((Product)aObject).GroupID == DMConstants.pg_BaseFluidsWater) ||
        (aFR.MudType.GroupID == DMConstants.pg_OilBaseFluidTypes && ((Product)aObject).GroupID == DMConstants.pg_BaseFluidsOil)));
    }
  }
}
