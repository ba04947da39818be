/*
 * Package link for the fluid returned by MAFluidReturn; it adds nothing to PackageLink beyond its
 * constructor.
 */
using Kernel;
using Kernel.Description;
using Kernel.Data;

namespace DataModel.Links
{
  [RealisationOf("MAFluidReturn_MudPackage")]
  public class MAFluidReturnMudPackage : PackageLink
  {
    public MAFluidReturnMudPackage(DMObject aOwner, RelationShip aDescriptor)
                     : base(aOwner,aDescriptor){}
  }
}
