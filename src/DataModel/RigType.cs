/*
 * A rig type linking a location and a first-section type. Its land, offshore, riser and conductor
 * flags pass through to those linked objects. Rig and RigFirstSection read these flags to decide
 * which rules and pipes apply.
 */
using Kernel;
using Kernel.Data;

namespace DataModel
{
    [RealisationOf("RigType")]
    public class RigType : DMObjectEx
    {
        public bool IsLand
        {
            // A type without a location reports false for both land and offshore, and likewise
            // below for the first-section flags.
            get { return this.RigLocation == null ? false : this.RigLocation.IsLand; }
        }
        public bool IsOffshore
        {
            get { return this.RigLocation == null ? false : this.RigLocation.IsOffshore; }
        }

        public bool IsFirstSectionRiser
        {
            get { return this.RigFirstSectionType == null ? false : this.RigFirstSectionType.IsRiser; }
        }

        public bool IsFirstSectionConductor
        {
            get { return this.RigFirstSectionType == null ? false : this.RigFirstSectionType.IsConductor; }
        }
        public string Name
        {
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
        }

        public RigLocation RigLocation
        {
            get { return GetLink("RigType_RigLocation").Object as RigLocation; }
            set { GetLink("RigType_RigLocation").Object = value; }
        }

        public RigFirstSectionType RigFirstSectionType
        {
            // Rig_RigType compares this value before and after a type change to decide whether to
            // clear the first section's pipe.
            get { return GetLink("RigType_RigFirstSectionType").Object as RigFirstSectionType; }
            set { GetLink("RigType_RigFirstSectionType").Object = value; }
        }

        public RigType(DMObjectList aList) : base(aList) { }
        public static DMObjectList Objects(DataManager dm)
        {
            // Returns the shared DM_RigTypes list.
            return dm.GetObjects("DM_RigTypes");
        }
    }
}
