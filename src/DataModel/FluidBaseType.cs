/*
 * Holds a named fluid base type. Its full list comes from the DataManager's "DM_FluidBaseTypes"
 * collection.
 */
using Kernel;
using Kernel.Data;
using System.Windows.Forms;


namespace DataModel
{
  [RealisationOf("FluidBaseType")]
  public class FluidBaseType : DMObject
  {
    #region Attributes
    public string Name
    {
      get { return GetAsString("Name"); }
      set { SetValue("Name", value); }
    }
    #endregion



    #region Constructors
    public FluidBaseType(DMObjectList aList)
        : base(aList)
    {
    }
    #endregion

    public static DMObjectList Objects(DataManager dm)
    {
      return dm.GetObjects("DM_FluidBaseTypes");
    }
  }
}
