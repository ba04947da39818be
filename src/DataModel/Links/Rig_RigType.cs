/*
 * Link classes for the rig's type and the first section's pipe. Changing a rig's type clears the
 * first section's pipe when the new first-section type differs from the old one. The pipe link
 * offers only riser pipes to riser sections and only casing pipes to conductor sections.
 */
using DataModel;
using Kernel;
using Kernel.Data;
using Kernel.Description;
namespace DataModel.Links
{
    [RealisationOf("Rig_RigType")]
    public class Rig_RigType : Kernel.Data.DMLink
    {

        protected override void OnLinkChanged(Kernel.Data.DMObject aOldValue)
        {
            Rig Rig = Owner as Rig;
            // The new value is read back through the rig, so it is the type now stored on the
            // link.
            RigFirstSectionType newValueType = (Rig == null || Rig.RigType == null) ? null : Rig.RigType.RigFirstSectionType;
            RigFirstSectionType oldValueType = (aOldValue is RigType) ? (aOldValue as RigType).RigFirstSectionType : null;
            if (Rig != null && Rig.RigFirstSection != null)
            {
                // The first-section types are compared by reference. Switching between two rig
                // types that share the same first-section type keeps the chosen pipe.
                if (newValueType != oldValueType)
                    Rig.RigFirstSection.Pipe = null;
            }
        }

        public Rig_RigType(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
    }


    [RealisationOf("RigFirstSection_Pipe")]
    public class RigFirstSection_Pipe : Kernel.Data.DMLink
    {
        protected override bool InternalCanBeUsed(DMObject aObject)
        {
            Rig Rig = (Owner is RigFirstSection) ? (Owner as RigFirstSection).Rig : null;
            // A rig whose first section is neither riser nor conductor accepts no pipe at all.
            if (Rig.IsFirstSectionRiser)
                return aObject is Pipe && (aObject as Pipe).IsRiser;
            else
                return Rig.IsFirstSectionConductor && aObject is Pipe && (aObject as Pipe).IsCasing;
            
        }

        public RigFirstSection_Pipe(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
    }
}
