/*
 * Data object for the SCEType descriptor exposing its Name attribute, with Objects returning the
 * DataManager list DM_SCETypes that holds all instances.
 */
using Kernel;
using Kernel.Description;
using Kernel.Data;
using Kernel.Data.DataModelRealisations;

namespace DataModel 
{
    [RealisationOf("SCEType")]
	public class SCEType: DMObject
	{
		#region Attributes
        public string Name
        {
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
        }
		#endregion

		public SCEType(DMObjectList aList): base(aList){}


		public static DMObjectList Objects(DataManager dm)
		{
			return dm.GetObjects("DM_SCETypes");
		}

    }
}
