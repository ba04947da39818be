/*
 * Represents a named screens layout. Every instance lives in the data manager's screens layout
 * list, which Objects returns, and the name is read and written as a string attribute.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Script;

namespace DataModel
{
  [RealisationOf("SCEScreensLayout")]
  public class SCEScreensLayout : DMObject
  {
    public SCEScreensLayout(DMObjectList aList) : base(aList) {}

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
      return dm.GetObjects("DM_SCEScreensLayouts");
    }

    #endregion Objects
  }
}
