using Kernel;
using Kernel.Description;
using Kernel.Data;

namespace DataModel
{
	[RealisationOf("ProductsGroup")]
	public class ProductsGroup : DMObject
	{
		#region properties
			public string Name { 
				get { return GetAsString("Name"); } 
				set { SetValue("Name",value); } 
			}

		#region Objects
        /// <summary>
        /// Gets a list of all ProductsGroups holded by given DataManager
        /// </summary>
        /// <param name="dm">DataManager instance</param>
        /// <returns>DMObjectList</returns>
        public static DMObjectList Objects(DataManager dm) { return dm.GetObjects("DM_ProductsGroups"); }

		#endregion
		#endregion

		/// <summary>
		/// Groups are listed through the data manager collection used by Objects.
		/// </summary>
		public ProductsGroup(DMObjectList aList) : base(aList) {}
		
	}
}
