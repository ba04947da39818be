/*
 * Rig data object. It exposes child lists (pits, pumps, SCUs, the first section), links to its rig
 * type and RSE model, and RKB and water depth values. Land, offshore, riser and conductor flags
 * are all derived through the rig type. CheckWellGeometryAttributes runs the rig and first-section
 * rules in a fixed order and stops at the first failure.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
    [RealisationOf("Rig")]
    public class Rig : DMObjectEx
    {
        public RSE RSE
        {
            get {
                // A linked RSE model takes precedence; the rig's own RSE child is used only when
                // no model is linked.
                if (RSEModel == null)
                    return OwnRSE;
                return RSEModel.RSE;
            }
        }

        private RSE OwnRSE
        {
            get { return Childs("Rig_RSE").First as RSE; }
        }

        public DMObjectList SCUs
        {
            get { return Childs("Rig_SCUs"); }
        }
        
        public DMObjectList Pits
        {
            get { return Childs("Rig_Pits"); }
        }

        public DMObjectList Pumps
        {
            get { return Childs("Rig_Pumps"); }
        }

        public RigFirstSection RigFirstSection
        {
            get
            {
                return Childs("Rig_RigFirstSection").First as RigFirstSection;
            }
        }

        public RigType RigType
        {
            get { return GetLink("Rig_RigType").Object as RigType; }
            set { GetLink("Rig_RigType").Object = value; }
        }

        public RSEModel RSEModel
        {
            get { return GetLink("Rig_RSEModel").Object as RSEModel; }
            set { GetLink("Rig_RSEModel").Object = value; }
        }

        /// <summary>
        /// The plain and s-prefixed properties read the same RKB attribute and differ only in the
        /// boolean passed to GetDouble and SetValue. Because both use .Value, reading a null value
        /// throws InvalidOperationException.
        /// </summary>
        public double RKB
        {
            get { return GetDouble("RKB", false).Value; }
            set { SetValue("RKB", value); }
        }

        public string Name
        {
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
        }

        public double WaterDepth
        {
            get { return GetDouble("WaterDepth", false).Value; }
            set { SetValue("WaterDepth", value); }
        }

        public double sRKB
        {
            get { return GetDouble("RKB", true).Value; }
            set { SetValue("RKB", value, true); }
        }

        public double sWaterDepth
        {
            get { return GetDouble("WaterDepth", true).Value; }
            set { SetValue("WaterDepth", value, true); }
        }

        protected override void InternalFillNewChild(DMObject aChild)
        {
            if (aChild != null)
                switch (aChild.List.Descriptor.Code)
                {
                    // Pits are the only child list that gets defaults when created.
                    case "Rig_Pits":
                        // New pits get the Reserve pit status by default.
                        aChild.GetLink("Pit_PitStatus").Object = List.DataManager.GetObjects("DM_PitStatuses").GetObject(PitStatus.Reserve);
                        break;
                }
        }

        public bool IsLand
        {
            // A rig with no type is neither land nor offshore; both flags are false.
            get { return this.RigType == null ? false : this.RigType.IsLand; }
        }
        public bool IsOffshore
        {
            get { return this.RigType == null ? false : this.RigType.IsOffshore; }
        }

        public bool IsFirstSectionRiser
        {
            get { return this.RigFirstSection != null && this.RigFirstSection.IsRiser; }
        }

        public bool IsFirstSectionConductor
        {
            get { return this.RigFirstSection != null && this.RigFirstSection.IsConductor; }
        }

        /// <summary>
        /// Returns false at the first failed rule unless raiseException is set. Any exception
        /// thrown inside, including one from the null checks, is rethrown when raiseException is
        /// true and turned into false otherwise.
        /// </summary>
        public bool CheckWellGeometryAttributes(bool raiseException)
        {
            try
            {
                // The result of the type rule is not tested here; only an exception it raises
                // reaches the catch below.
                this.RigFirstSection.CheckBusinesRulle("BR_RigFirstSection_TypeIsNotSupported");

                if (!this.CheckAttributeBusinesRulle("RKB", "BR_Rig_RKB_GreaterThanZero", raiseException)) return false;

                // The diameter rules themselves pass on null, so presence of ODm and IDm is
                // enforced by these explicit null checks placed before them.
                ObjectValueIsNullException.Check(this.RigFirstSection, "ODm");
                if (!this.RigFirstSection.CheckAttributeBusinesRulle("ODm", "BR_RigFirstSection_ODmGreaterThanIDm", raiseException)) return false;
                if (!this.RigFirstSection.CheckAttributeBusinesRulle("ODm", "BR_RigFirstSection_ODm_GreaterThanZero", raiseException)) return false;

                ObjectValueIsNullException.Check(this.RigFirstSection, "IDm");
                if (!this.RigFirstSection.CheckAttributeBusinesRulle("IDm", "BR_RigFirstSection_IDm_GreaterThanZero", raiseException)) return false;

                // Length is checked after the diameters, and the BOP stack last.
                if (!this.RigFirstSection.CheckAttributeBusinesRulle("Length", "BR_RigFirstSection_RiserLengthGreaterThanZero", raiseException)) return false;
                if (!this.RigFirstSection.CheckAttributeBusinesRulle("Length", "BR_RigFirstSection_ConductorLengthGreaterThanRKB", raiseException)) return false;

                if (!this.RigFirstSection.CheckAttributeBusinesRulle("BOPStackLength", "BR_RigFirstSection_BOPStackLengthLessRigRKB", raiseException)) return false;
                if (!this.RigFirstSection.CheckAttributeBusinesRulle("BOPStackLength", "BR_RigFirstSection_BOPStackLengthGreaterThanZero", raiseException)) return false;
            }
            catch
            {
                if (raiseException)
                    throw;
                else
                    return false;
            }

            return true;
        }

        public Rig(DMObjectList aList) : base(aList) { }

    }
}
