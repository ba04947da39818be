/*
 * Models a concession record. Its state and country are held as named links and its name as a
 * stored string. Objects returns the data manager's list of concessions.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
    [RealisationOf("Concession")]
    public class Concession : DMObject
    {
        public State State
        {
            // The cast yields null when the link holds no object or an object that is not a State.
            get { return GetLink("Concession_State").Object as State; }
            set { GetLink("Concession_State").Object = value; }
        }

        public Country Country
        {
            get { return GetLink("Concession_Country").Object as Country; }
            set { GetLink("Concession_Country").Object = value; }
        }

        public String Name
        {
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
        }

        public static DMObjectList Objects(DataManager dm)
        {
            // The same list object comes back from the data manager for every caller.
            return dm.GetObjects("DM_Concessions"); 
        }

        public Concession(DMObjectList aList)
            : base(aList)
        {
        }
    }
}
