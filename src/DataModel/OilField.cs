/*
 * Holds an oil field record with a name and a link to a concession. New creates an entry in the
 * DataManager's "DM_OilFields" collection.
 */
using System;
using Kernel;
using Kernel.Data;

namespace DataModel
{
  [RealisationOf("OilField")]
  public class OilField : DMObject
  {
    #region Attributes
    public string Name
    {
      get { return GetAsString("Name"); }
      set { SetValue("Name", value); }
    }
    #endregion

    #region Links
    public Concession Concession
    {
      // Because of the as cast, the getter returns null when the linked object is not a
      // Concession.
      get { return GetLink("OilField_Concession").Object as Concession; }
      set { GetLink("OilField_Concession").Object = value; }
    }
    #endregion

    public static OilField New(DataManager dm)
    {
      // A new object is created inside the shared "DM_OilFields" list and cast to OilField.
      return Objects(dm).New() as OilField;
    }
    #region Constructors
    public OilField(DMObjectList aList)
        : base(aList)
    {
    }
    #endregion

    public static DMObjectList Objects(DataManager dm)
    {
      return dm.GetObjects("DM_OilFields");
    }
  }
}
