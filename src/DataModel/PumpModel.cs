/*
 * Pump model record whose rod diameter, stroke length and name are stored attributes and whose
 * pump type, pump action and manufacturer are held as links. New models are created through the
 * DM_PumpModels list of a DataManager.
 */
using System;
using Kernel;
using Kernel.Data;

namespace DataModel
{

    [RealisationOf("PumpModel")]
    public class PumpModel : DMObjectEx
    {
        public PumpModel(Kernel.Data.DMObjectList aList)
            : base(aList)
        {
        }

        #region Properties

        public double sRodDiameter
        {
            // Value throws when the attribute is null, so the rod and stroke rules need it set
            // before they run.
            get { return this.GetDouble("RodDiameter", true).Value; }
            set { this.SetValue("RodDiameter", value, true); }
        }

        public double sStrokeLength
        {
            get { return this.GetDouble("StrokeLength", true).Value; }
            set { this.SetValue("StrokeLength", value, true); }
        }
        
		public string Name
		{
			get {return GetAsString("Name");}
			set {SetValue("Name",value);}
		}

        public PumpType PumpType
        {
            get { return this.GetLink("PumpModel_PumpType").Object as PumpType; }
            set { this.GetLink("PumpModel_PumpType").Object = value; }
        }

        public PumpAction PumpAction
        {
            get { return this.GetLink("PumpModel_PumpAction").Object as PumpAction; }
            set { this.GetLink("PumpModel_PumpAction").Object = value; }
        }

        public Organization Manufacturer
        {
            get { return this.GetLink("PumpModel_Manufacturer").Object as Organization; }
            set { this.GetLink("PumpModel_Manufacturer").Object = value; }
        }
        #endregion

        #region System

        /// <summary>
        /// The as cast returns null if the list creates an object that is not a PumpModel.
        /// </summary>
        public static PumpModel New(DataManager dm)
        {
            return Objects(dm).New() as PumpModel;
        }

        public static DMObjectList Objects(Kernel.Data.DataManager dm)
        {
            // Every pump model for a DataManager lives in this one named list.
            return dm.GetObjects("DM_PumpModels");
        }

        #endregion

    }
}
