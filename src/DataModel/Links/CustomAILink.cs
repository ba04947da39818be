/*
 * Base for actual-interval links that re-types Owner as ActualInterval; it is null when the owner
 * is another type.
 */
using Kernel.Data;
using Kernel.Description;

namespace DataModel.Links
{
	public class CustomAILink : DMLink
	{
		public CustomAILink(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) {}
		public new ActualInterval Owner {get { return base.Owner as ActualInterval; } }
	}
}
