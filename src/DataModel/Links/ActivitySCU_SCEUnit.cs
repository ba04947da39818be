using Kernel;
using Kernel.Description;
using Kernel.Data;

namespace DataModel.Links
{
	[RealisationOf("ActivitySCU_SCEUnit")]
	public class ActivitySCU_SCEUnit : DMLink
	{
		#region Constructor

		public ActivitySCU_SCEUnit(DMObject aOwner,RelationShip aDescriptor):base(aOwner,aDescriptor) 
		{
		}

		#endregion

		#region Methods

		public override DMObjectList GetList()
		{
			// Candidate units come from the rig of the owning report's AWD; with no AWD or rig
			// there is no list.
			AWD awd = (this.Owner is ActivitySCU) ? (this.Owner as ActivitySCU).AWD : null;
		    if (awd == null || awd.Rig == null)
		        return null;
            return awd.Rig.SCUs;
		}

		/// <summary>
		/// Rejects a unit that any other activity in the same list already uses, so each
		/// unit appears only once per list.
		/// </summary>
		protected override bool InternalCanBeUsed(DMObject aObject)
		{
			foreach (ActivitySCU activity in (this.Owner as ActivitySCU).List) {
				if ((object)activity != (object)this.Owner && activity.SCEUnit == (aObject as SCEUnit))
					return false;
			}
			return true;
		}
		#endregion
	}
}
