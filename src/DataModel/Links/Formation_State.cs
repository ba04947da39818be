/*
 * Link from a formation to its state, whose choices come from the linked country's states. With no
 * country, or with an owner that is not a formation, there is no list.
 */
using System.Windows.Forms;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Script;

namespace DataModel.Links
{
  [RealisationOf("Formation_State")]
  public class Formation_State : DMLink
  {
    public Formation_State(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) {}

    public override DMObjectList GetList()
    {
      return Owner is Formation && (Owner as Formation).Country != null
        ? (Owner as Formation).Country.States : null;
    }
  }
}
