/*
 * A lookup entry for first-section types; the riser and conductor kinds are recognised by
 * comparing the object's ID with DMConstants values.
 */
using Kernel;
using Kernel.Data;

namespace DataModel
{
    [RealisationOf("RigFirstSectionType")] 
    public class RigFirstSectionType : DMObjectEx
    {
        public string Name
        {
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
        }

        public bool IsRiser
        {
            // Only an exact ID match counts; any other entry is neither riser nor conductor.
            get { return this.ID == DMConstants.rfst_Raiser; }
        }

        public bool IsConductor
        {
            get { return this.ID == DMConstants.rfst_Conductor; }
        }

        /// <summary>
        /// Returns the shared DM_RigFirstSectionTypes list from the data manager.
        /// </summary>
        public static DMObjectList Objects(DataManager dm)
        {
            return dm.GetObjects("DM_RigFirstSectionTypes");
        }

        public RigFirstSectionType(DMObjectList aList) : base(aList) { }
    }
}
