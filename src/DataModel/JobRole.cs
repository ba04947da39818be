/*
 * Represents a named job role; Objects returns the data manager's list that holds every job role.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Script;

namespace DataModel
{
  [RealisationOf("JobRole")]
  public class JobRole : DMObject
  {
    public JobRole(DMObjectList aList) : base(aList) {}

    #region Attributes

    public string Name
    {
      get{ return GetAsString("Name"); }
      set{ SetValue("Name", value); }
    }

    #endregion Attributes

    #region Objects

    public static DMObjectList Objects(DataManager dm)
    {
      return dm.GetObjects("DM_JobRoles");
    }

    #endregion Objects
  }
}
