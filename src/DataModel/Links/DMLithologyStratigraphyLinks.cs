/*
 * Link rules for a lithology interval. A formation is accepted only if it matches the country and
 * state of the interval's well. The member choices come from the chosen formation, and changing
 * the formation clears the member.
 */
using Kernel;
using Kernel.Description;
using Kernel.Data;

namespace DataModel.Links
{
    [RealisationOf("LithologyStratigraphy_Formation")]
    public class LithologyStratigraphy_Formation : DMLink
    {
        /// <summary>
        /// A member belongs to one formation's list, so it is dropped whenever the formation link
        /// changes.
        /// </summary>
        protected override void OnLinkChanged(DMObject aOldValue)
        {
            if (Owner is LithologyStratigraphy)
            {
                (Owner as LithologyStratigraphy).FormationMember = null;
            }
        }

        /// <summary>
        /// Country and state both come from the owning interval's well. If there is no owner of
        /// this type, no well, or a missing country or state, every formation is refused. Otherwise
        /// a formation must equal both the well's country and its state.
        /// </summary>
        protected override bool InternalCanBeUsed(DMObject aObject)
        {
            Formation f = aObject as Formation;
            LithologyStratigraphy ls = Owner as LithologyStratigraphy;
            State s = (ls != null) && (ls.Well != null) ? ls.Well.State : null;
            Country c = (ls != null) && (ls.Well != null) ? ls.Well.Country : null;
            return (f != null) && 
                   (c != null) && (s != null) &&  
                   (f.Country == c) && (f.State == s);
        }

		public LithologyStratigraphy_Formation(DMObject aOwner, RelationShip aDescriptor)
			: base(aOwner, aDescriptor)
		{
		}
	}

    [RealisationOf("LithologyStratigraphy_FormationMember")]
	public class LithologyStratigraphy_FormationMember : DMLink
	{
        /// <summary>
        /// Yields null until a formation is set, so members can only be picked after the formation.
        /// </summary>
        public override DMObjectList GetList()
        {
            LithologyStratigraphy ls = Owner as LithologyStratigraphy;
            if ((ls == null) || (ls.Formation == null))
            {
                return null;
            }
            return ls.Formation.Members;
		}

        public LithologyStratigraphy_FormationMember(DMObject aOwner, RelationShip aDescriptor)
            : base(aOwner, aDescriptor)
		{
        }
    }

}
