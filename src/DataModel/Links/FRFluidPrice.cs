/*
 * Price link for the MAFluidReturn_MudPrice relationship; it adds nothing to PriceLink beyond its
 * constructor.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.Links {
    [RealisationOf("MAFluidReturn_MudPrice")]
  public class FRFluidPrice : PriceLink {
    public FRFluidPrice(DMObject aOwner, RelationShip aDescriptor)
      : base(aOwner, aDescriptor) { }
  }
}
