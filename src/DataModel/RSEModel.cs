/*
 * Data object for the RSEModel descriptor, with a Name attribute and an RSE child. Instances live
 * in the DataManager list DM_RSEModels, and New creates one there.
 */
using Kernel;
using Kernel.Description;
using Kernel.Data;
using Kernel.Data.DataModelRealisations;

namespace DataModel
{
    [RealisationOf("RSEModel")]
	public class RSEModel : DMObject
	{
		#region Relationships
		/// <summary>
		/// First child of RSEModel_RSE, or null.
		/// </summary>
		public RSE RSE { get { return Childs("RSEModel_RSE").First as RSE; } }
		#endregion

		#region Attributes
        public string Name
        {
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
        }
		#endregion

		public static RSEModel New(DataManager dm)
		{
			return Objects(dm).New() as RSEModel;
		}

		public RSEModel(DMObjectList aList): base(aList){}


		public static DMObjectList Objects(DataManager dm)
		{
			return dm.GetObjects("DM_RSEModels");
		}
    }
}
