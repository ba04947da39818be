/*
 * A state data object holding a name, whose country is the object that owns it.
 */
using Kernel;
using Kernel.Data;

namespace DataModel
{
    [RealisationOf("State")] 
    public class State : DMObject
    {

        /// <summary>
        /// Наименование
        /// </summary>
        public string Name
        {
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
        }

        /// <summary>
        /// Страна
        /// </summary>
        public Country Country
        {
            get { return Owner as Country; }
        }

        public State(DMObjectList aList) : base(aList) { }
    }
}
