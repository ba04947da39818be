/*
 * Represents a geological formation with a name, a country, a state and member objects. Formations
 * live in the data manager's formation list, and New creates one inside that list. The link
 * classes clear the state whenever the country changes, and they offer states only from the chosen
 * country.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Script;

namespace DataModel
{
  [RealisationOf("Formation")]
  public class Formation : DMObject
  {
    public Formation(DMObjectList aList) : base(aList) {}

    #region Attributes

    public string Name
    {
      get{ return GetAsString("Name"); }
      set{ SetValue("Name", value); }
    }

    public State State
    {
      get { return GetLink("Formation_State").Object as State; }
      set { GetLink("Formation_State").Object = value; }
    }

    public Country Country
    {
      get { return GetLink("Formation_Country").Object as Country; }
      set { GetLink("Formation_Country").Object = value; }
    }

    public DMObjectList Members
    {
      get{ return Childs("Formation_FormationMembers"); }
    }
    #endregion Attributes

    #region Objects

    public static Formation New(DataManager dm)
    {
      return Objects(dm).New() as Formation;
    }

    public static DMObjectList Objects(DataManager dm)
    {
      return dm.GetObjects("DM_Formations");
    }

    #endregion Objects
  }
}
