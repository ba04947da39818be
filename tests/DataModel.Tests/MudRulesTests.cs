using System;
using Kernel.Data;
using Xunit;

namespace DataModel.Tests
{
    /// <summary>
    /// The rules and error paths the mud jobs rest on: what a caller is told when the input can't give a result.
    /// </summary>
    public class MudRulesTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test starts from a
        /// fresh fixture and its changes never reach another test.
        /// </summary>
        private readonly MudFixture f = new MudFixture();

        [Fact]
        public void BitWithoutNozzleAreaHasNoNozzleVelocityNorImpactForce()
        {
            // The checkpoint is taken before the nozzle quantity is zeroed. The asserts rely on
            // its values following later changes to the run.
            Checkpoint cp = f.AtReportTime(f.Report1, 1000);
            (f.Run.BitRun.Bit.BitNozzles.First as BitNozzle).Quantity = 0;

            // With no total flow area, GetDouble(..., true) gives null and the indexer gives the
            // reason as text. Impact force fails in the same way as velocity.
            Assert.Null(cp.GetDouble("NozzlesVelocity", true));
            Assert.Equal("TFA of current run eqaul 0.0", cp["NozzlesVelocity"]);
            Assert.Null(cp.GetDouble("ImpactForce", true));
            Assert.Equal("TFA of current run eqaul 0.0", cp["ImpactForce"]);
        }

        [Fact]
        public void ActivityStartDateIsClearedOnTheFirstActivityOnly()
        {
            f.Run.EndDate = new DateTime(2021, 5, 2);
            // The run is the first activity, so clearing its start date is allowed, and its end
            // date then reads as empty text.
            f.Run.SetValue("StartDate", null);
            Assert.Equal(string.Empty, f.Run["EndDate"]);
            // An end date is set again so that the next activity has a previous end date to be
            // checked against.
            f.Run.EndDate = new DateTime(2021, 5, 3);

            RigActivity next = RigActivity.NewBitRun(f.dm, f.AWD);
            Assert.Equal("Start Date must be later than End Date of the previous Rig Activity",
                Assert.Throws<ObjectValueCustomException>(() => next.SetValue("StartDate", null)).Message);
        }

        [Fact]
        public void PitActionsTakeTheirVolumesInBaseUnitsWhateverTheDisplay()
        {
            f.AtReportTime(f.Report1, 1000);
            f.PitActions(f.Report1);
            // The display unit system changes only after the actions are entered. GetDouble(...,
            // true) still reads base units, so the expected volume is the SI one.
            f.dm.UnitSystem = f.dm.GetUnitSystem(2000);

            // pit 1: 30 m3 received, 10 transferred, 4 dumped and 5 returned, as in SI
            Assert.Equal(11, (f.Report1.CirculationSystem.Pits[0] as Pit).GetDouble("Volume", true).Value, 6);
        }

        [Fact]
        public void ReportDrillingIntervalCanBeCleared()
        {
            f.AtReportTime(f.Report1, 1000);
            // Clearing the interval is accepted and raises no error.
            f.Report1.DrillingInterval = null;
            Assert.Null(f.Report1.DrillingInterval);
        }

        [Fact]
        public void PitActionsBeyondAPitsCapacityOrTheWaterPresentAreRefused()
        {
            f.AtReportTime(f.Report1, 1000);
            f.PitActions(f.Report1);
            // The capacity and water errors are reported on the circulation list, not on the pit.
            DMCalcObjectList circulation = f.Report1.Childs("MudReport_CirculationData") as DMCalcObjectList;
            PitVolume received = (f.Report1.MudOperations[0] as MudAction).Detail.Childs("MAFluidReceive_Destribution").First as PitVolume;
            received.sVolume = 50;
            Assert.Equal("Volume of mud inside Pit 1 exceeds its capacity", circulation.Error);

            // Setting 30 back makes the capacity rule hold again, so the list's error moves on to
            // the evaporation rule.
            received.sVolume = 30;
            (f.Report1.MudOperations[4] as MudAction).Detail.SetValue("PitCleaning", 40.0, true);
            Assert.Equal("Evaporation exceeds the total amount of water", circulation.Error);
        }

        [Fact]
        public void ConductorShorterThanTheRkbGivesNoWellConstruction()
        {
            Checkpoint cp = f.AtReportTime(f.Report1, 1000);
            // With the conductor shorter than the RKB, the list comes back empty and carries the
            // reason in its Error.
            f.Rig.RigFirstSection.SetValue("Length", 5.0, true);

            DMCalcObjectList holes = cp.WellConstruction.HoleSections as DMCalcObjectList;
            Assert.Equal(0, holes.Count);
            Assert.Equal("Conductor Length less than RKB Depth", holes.Error);
        }

        [Fact]
        public void SidetrackFromTheOriginalSectionMustStartBelowTheConductor()
        {
            DWD dwd = f.Well.Childs("Well_DWD").New() as DWD;
            Rig rig = dwd.Childs("DWD_Rig").New() as Rig;
            rig.RigType = f.Rig.RigType;
            rig.sRKB = 10;
            RigFirstSection conductor = rig.Childs("Rig_RigFirstSection").New() as RigFirstSection;
            conductor.Pipe = f.Rig.RigFirstSection.Pipe;
            conductor.SetValue("Length", 30.0, true);
            WellDraft draft = dwd.WellDrafts.New() as WellDraft;
            DesignWellSection original = draft.Childs("WellDraft_DesignWellSections").New() as DesignWellSection;
            DesignWellSection sidetrack = draft.Childs("WellDraft_DesignWellSections").New() as DesignWellSection;
            sidetrack.SetValue("Name", "ST1");
            // The top-MD rule applies because the sidetrack's parent is the draft's original
            // section.
            sidetrack.GetLink("DesignWellSection_ParentDesignWellSection").Object = original;
            // 20 is less than the conductor's 30, so the top MD is refused.
            sidetrack.sTopMD = 20;
            Assert.Equal("Top MD of well section 'ST1' should be greater than [Conductor].[Length]", sidetrack["TopMD"]);
        }

        [Fact]
        public void RecipeRefusesTreatmentOfAllTheVolumeAndANegativeVolume()
        {
            WellDraft draft = (f.Well.Childs("Well_DWD").New() as DWD).WellDrafts.New() as WellDraft;
            FluidMaintenance recipe = draft.DesignIntervals.New().Childs("DesignInterval_CostP50").First.Childs("CostOption_FluidMaintenance").New() as FluidMaintenance;
            recipe.sInitialVolume = 100;
            recipe.MaintenanceType = MaintenanceType.FinalDensity;
            Product lubricant = f.NewProduct("Lubricant", 0.9, DMConstants.pg_Lubricants);
            lubricant.SetValue("ConcentrationType", (byte)1);
            ProductConcentration treatment = recipe.TreatmentProducts.New() as ProductConcentration;
            treatment.ProductLink.Object = lubricant;
            treatment.SetValue("Concentration", 0.5, true);
            // The treatment takes 50% of the final volume, so 100 / (1 - 0.5) = 200.
            Assert.Equal(100 / (1 - 0.5), recipe.sFinalVolume);

            // 1.2 is more than the whole volume, so no final volume exists and FinalVolume holds
            // the reason.
            treatment.SetValue("Concentration", 1.2, true);
            Assert.Null(recipe.sFinalVolume);
            Assert.Equal("Total contents of treatment products more than 100% of volume", recipe["FinalVolume"]);

            // A negative initial volume is checked too, and its message also lands on FinalVolume.
            recipe.sInitialVolume = -1;
            Assert.Equal("The Initial Volume of Fluid Maintenance should be not less than zero", recipe["FinalVolume"]);
        }

        [Fact]
        public void ManufacturerPickListSkipsAnOrganisationWithoutAType()
        {
            Organization maker = f.New<Organization>("DM_Organizations");
            maker.OrganizationType = f.dm.GetObjects("DM_OrganizationTypes").GetObject(DMConstants.id_ot_Manufacturer) as OrganizationType;
            // Only the organisation typed as a manufacturer is offered. Organisations without a
            // type are left out of the pick list.
            Assert.Equal(new DMObject[] { maker }, PumpModel.New(f.dm).GetLink("PumpModel_Manufacturer").GetVariants());
        }
    }
}
