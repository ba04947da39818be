/*
 * Holds organization type records. Each static accessor fetches one fixed type by its DMConstants
 * ID from "DM_OrganizationTypes". Organization's role properties compare against these same IDs,
 * so both depend on the records being stored under those IDs.
 */
using Kernel;
using Kernel.Data;
namespace DataModel
{
  [RealisationOf("OrganizationType")]
  public class OrganizationType : DMObject
  {
      public static OrganizationType Service(DataManager dm)
      {
          // GetObject looks the record up by ID, and the as cast yields null if the object found
          // is not an OrganizationType.
          return Objects(dm).GetObject(DMConstants.id_ot_Service) as OrganizationType;
      }
      public static OrganizationType Supplier(DataManager dm)
      {
          return Objects(dm).GetObject(DMConstants.id_ot_Supplier) as OrganizationType;
      }
      public static OrganizationType Operator(DataManager dm)
      {
          return Objects(dm).GetObject(DMConstants.id_ot_Operator) as OrganizationType;
      }
      public static OrganizationType Contractor(DataManager dm) {
          return Objects(dm).GetObject(DMConstants.id_ot_Contractor) as OrganizationType;
      }
      public static OrganizationType Manufacturer(DataManager dm) {
          return Objects(dm).GetObject(DMConstants.id_ot_Manufacturer) as OrganizationType;
      }
      public static OrganizationType RepresentativeOffice(DataManager dm)
      {
          return Objects(dm).GetObject(DMConstants.id_ot_RepresentativeOffice) as OrganizationType;
      }

    public string Name
    {
            // The type's Name is what Organization.ToString falls back to when an organization has
            // no name of its own.
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
    }

    #region Constructors
    public OrganizationType(DMObjectList aList)
        : base(aList)
    {
    }
    #endregion


      public static DMObjectList Objects(DataManager dm)
      {
          return dm.GetObjects("DM_OrganizationTypes");
      }
  }
}
