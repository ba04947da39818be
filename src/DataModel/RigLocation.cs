/*
 * A lookup entry for rig locations. Land and offshore are recognised by comparing the object's ID
 * with DMConstants values, and the full list comes from the data manager.
 */
using Kernel;
using Kernel.Data;

namespace DataModel
{
    [RealisationOf("RigLocation")] 
    public class RigLocation : DMObjectEx
    {
        public string Name
        {
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
        }

        /// <summary>
        /// Определяет, что объект описывает наземное расположение буровой установки
        /// </summary>
        public bool IsLand
        {
            get { return ID == DMConstants.rl_Land; }
        }

        /// <summary>
        /// Any ID other than the two constants is neither land nor offshore.
        /// </summary>
        public bool IsOffshore
        {
            get { return ID == DMConstants.rl_Offshore; }
        }
        
        /// <summary>
        /// Returns the shared DM_RigLocations list.
        /// </summary>
        public static DMObjectList Objects(DataManager dm)
        {
            return dm.GetObjects("DM_RigLocations");
        }
        public RigLocation(DMObjectList aList) : base(aList) { }
    }
}
