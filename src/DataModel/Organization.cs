/*
 * Holds an organization record: its children (contact details, contracts, employees, warehouses),
 * links to a country and an organization type, and role tests that compare the type's ID with
 * DMConstants. A representative office can list the wells assigned to it. Save_LogoImage runs a
 * save dialog and writes the logo as JPEG. ToString picks display text, falling back from the name
 * to the type and then to the descriptor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Kernel;
using Kernel.Data;
namespace DataModel
{
  [RealisationOf("Organization")]
  public class Organization : DMObject
  {

    #region Links adn childs
    public ContactDetails ContactDetails
    {
            // Only the first child of "Organization_ContactDetails" is exposed, cast to
            // ContactDetails.
            get { return Childs("Organization_ContactDetails").First as ContactDetails; }
    }
    public DMObjectList Contracts
    {
            get { return Childs("Organization_Contracts"); }
    }
    public DMObjectList Employees
    {
            get { return Childs("Organization_Employees"); }
    }
    public DMObjectList Warehouses
    {
            get { return Childs("Organization_Warehouses"); }
    }
    public Country Country
    {
            get { return GetLink("Organization_Country").Object as Country; }
            set { GetLink("Organization_Country").Object = value; }
        }
    public OrganizationType OrganizationType
    {
            get { return GetLink("Organization_Type").Object as OrganizationType; }
            set { GetLink("Organization_Type").Object = value; }
        }
    #endregion

    public string Name
    {
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
    }
    public Image LogoImage
    {
      get { return GetImage("LogoImage"); }
      set { SetValue("LogoImage", value); }
    }

        public bool IsService
        {
            // These role checks give false when no organisation type is set, as HasRoleInCountry
            // does.
            get { return OrganizationType != null && OrganizationType.ID == DMConstants.id_ot_Service; }
        }
        public bool IsSupplier
        {
            get { return OrganizationType != null && OrganizationType.ID == DMConstants.id_ot_Supplier; }
        }
        public bool IsOperator
        {
            get { return OrganizationType != null && OrganizationType.ID == DMConstants.id_ot_Operator; }
        }
        public bool IsContractor
        {
            get { return OrganizationType != null && OrganizationType.ID == DMConstants.id_ot_Contractor; }
        }
        public bool IsManufacturer
        {
            get { return OrganizationType != null && OrganizationType.ID == DMConstants.id_ot_Manufacturer; }
        }
        public bool IsRepresentativeOffice
        {
            get { return OrganizationType != null && OrganizationType.ID == DMConstants.id_ot_RepresentativeOffice; }
        }
        public bool HasRoleInCountry(long roleID, Country country)
        {
            // The organization matches only when its type ID equals roleID and both countries are
            // set and share the same ID. A null country argument always gives false.
            return OrganizationType != null && OrganizationType.ID == roleID 
                && Country != null && country != null && Country.ID == country.ID;
        }
        public List<Well> Wells
        {
            get
            {
                // Each read builds a new list. Organizations that are not representative offices
                // get an empty list without any wells being scanned. Otherwise every well is
                // scanned and matched by reference to this organization.
                List<Well> wells = new List<Well>();
                if (IsRepresentativeOffice)
                {
                    foreach (Well well in Well.Objects(DataManager))
                    {
                        if (well.RepresentativeOffice == this)
                        {
                            wells.Add(well);
                        }
                    }
                }
                return wells;
            }
        }
        public void Save_LogoImage()
    {
      // The dialog appears only when a logo exists. The wait cursor covers the write, and the
      // finally block restores the previous cursor even if the save throws.
      if (LogoImage != null)
      {
        using (SaveFileDialog dlg = new SaveFileDialog())
        {
          dlg.DefaultExt = "jpeg";
          dlg.AddExtension = true;
          dlg.Title = "Save logo image to disk";
          dlg.Filter = "Jpeg files (*.jpeg)|*.jpeg";
          if (dlg.ShowDialog() == DialogResult.OK)
          {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
              try
              {
                // The image is always written in JPEG format, whatever file name the user chose.
                LogoImage.Save(dlg.FileName, ImageFormat.Jpeg);
              }
              catch (Exception E)
              {
                // Save errors are shown to the user in a message box and are not rethrown.
                MessageBox.Show(E.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
              }
            }
            finally
            {
              Cursor.Current = oldCursor;
            }
          }
        }
      }

    }

    public override string ToString()
    {
        // Display text falls back in order: the name if non-empty, then the descriptor name when
        // there is no type, otherwise the type's name.
        if (Name.Length > 0)
        {
            return Name;
        }
        if (OrganizationType == null)
        {
            return Descriptor.Name;
        }
        return OrganizationType.Name;
    }

    public static DMObjectList Objects(DataManager dm)
    {
      return dm.GetObjects("DM_Organizations");
    }
    #region Constructors
    public Organization(DMObjectList aList)
        : base(aList)
    {
    }
    #endregion

  }
}
