/*
 * Link from a formation to its country. It clears the formation's state whenever the country
 * changes, because states are chosen from that country's list.
 */
using System.Windows.Forms;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Script;

namespace DataModel.Links
{
  [RealisationOf("Formation_Country")]
  public class Formation_Country : DMLink
  {
    public Formation_Country(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) {}

    protected override void OnLinkChanged(DMObject aOldValue)
    {
      if (Owner is Formation)
        (Owner as Formation).State = null;
    }
  }
}
