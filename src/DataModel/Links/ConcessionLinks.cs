/*
 * Link rules for concessions. The state choices depend on the chosen country, and changing the
 * country drops the state.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.Links
{
    [RealisationOf("Concession_State")]
    public class Concession_State : DMLink
    {
        /// <summary>
        /// Offers only the states of the concession's current country. With no country, or an owner
        /// that is not a Concession, the list is null.
        /// </summary>
        public override DMObjectList GetList()
        {
            if (Owner is Concession && (Owner as Concession).Country != null)
            {
                return (Owner as Concession).Country.States;
            }
            else
                return null;
        }

        public Concession_State(DMObject aOwner, RelationShip aDescriptor)
            : base(aOwner, aDescriptor)
        {
        }
    }


    [RealisationOf("Concession_Country")]
    public class Concession_Country : DMLink
    {
        /// <summary>
        /// Clearing the state stops it from naming a state of the previous country. The old value
        /// is not needed for that.
        /// </summary>
        protected override void OnLinkChanged(DMObject aOldValue)
        {
            if (Owner is Concession)
            {
                (Owner as Concession).State = null;
            }
        }

        public Concession_Country(DMObject aOwner, RelationShip aDescriptor)
            : base(aOwner, aDescriptor)
        { }
    }
}
