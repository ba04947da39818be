/*
 * A country reference object with a name, a flag image and child states. It also has a static
 * accessor for the country list of a DataManager, a dialog-driven save of the flag as JPEG, and a
 * lookup of representative offices located in it.
 */
using System;
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Messages;
using System.Drawing;
using System.Windows.Forms;


namespace DataModel
{
	[RealisationOf("Country")]
	public class Country : DMObject
	{
		#region constructors
		public Country(DMObjectList aList) : base(aList){}
		public static DMObjectList Objects(DataManager dm) { return dm.GetObjects("DM_Countries"); }
		#endregion
		#region properties
		public string Name { get { return this.GetAsString("Name"); } set { this.SetValue("Name", value); } }
		public Image FlagImage { get { return this.GetImage("FlagImage"); } set { this.SetValue("FlagImage", value); } }
		public DMObjectList States { get { return this.Childs("Country_States"); } }
		#endregion
		#region methods
		/// <summary>
		/// Does nothing when there is no flag image. It asks for a path, then saves as JPEG under a
		/// wait cursor. Any save error is shown in a message box rather than thrown, and the
		/// finally block restores the previous cursor either way.
		/// </summary>
		public void Save_FlagImage()
		{
			if (this.FlagImage != null)
			{
				using (SaveFileDialog fd = new SaveFileDialog())
				{
					fd.DefaultExt = "jpeg";
					fd.AddExtension = true;
					fd.Title = "Save flag image to disk";
					fd.Filter = "Jpeg files (*.jpeg)|*.jpeg";
					if (fd.ShowDialog() == DialogResult.OK)
					{
						Cursor lprevCursor = Cursor.Current;
						try
						{
							Cursor.Current = Cursors.WaitCursor;
							this.FlagImage.Save(fd.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
						}
						catch (Exception ex)
						{
							MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
						finally
						{
							Cursor.Current = lprevCursor;
						}
					}
				}
			}
		}
		/// <summary>
		/// Scans every organization of the DataManager on each read. Returns a new list of
		/// representative offices whose Country compares equal to this object with ==.
		/// </summary>
		public List<Organization> RepresentativeOffices
		{
			get
			{
				List<Organization> result = new List<Organization>();
				foreach (Organization org in Organization.Objects(this.DataManager))
				{
					if (org.IsRepresentativeOffice && org.Country == this)
						result.Add(org);
				}
				return result;
			}
		}
		#endregion
	}
}
