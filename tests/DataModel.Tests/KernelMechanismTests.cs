using System;
using System.IO;
using Kernel.Data;
using Xunit;

namespace DataModel.Tests
{
    /// <summary>
    /// The Kernel mechanisms the mud jobs rest on, each through the mud classes on a data manager
    /// loaded from the shipped model description.
    /// </summary>
    public class KernelMechanismTests
    {
        /// <summary>
        /// Each test class gets a fresh manager, so objects made in one test never reach another.
        /// </summary>
        private readonly DataManager dm = new DataManager(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataModel.xml"));

        /// <summary>
        /// A land rig (RKB 10 m) whose conductor is 30 m of 20 in casing.
        /// </summary>
        private Rig NewRig()
        {
            // The rig type must lead to the conductor first-section type, or the rig has no
            // conductor to check RKB against.
            RigType rigType = dm.GetObjects("DM_RigTypes").New() as RigType;
            rigType.RigFirstSectionType = dm.GetObjects("DM_RigFirstSectionTypes").GetObject(DMConstants.rfst_Conductor) as RigFirstSectionType;
            Rig rig = (Well.Objects(dm).New().Childs("Well_AWD").New() as AWD).Childs("AWD_Rig").New() as Rig;
            rig.Name = "Rig 7";
            rig.RigType = rigType;
            rig.sRKB = 10;
            RigFirstSection conductor = rig.Childs("Rig_RigFirstSection").New() as RigFirstSection;
            // Casing of 508 x 485 mm (OD x ID) in base units.
            // ConductorPipeCandidatesAreCasingPipesOnly relies on it being a casing pipe.
            conductor.Pipe = MudFixture.NewPipe(dm, DMConstants.pipetype_id_Casing, 508, 485);
            conductor.SetValue("Length", 30.0, true);
            return rig;
        }

        [Fact]
        public void RigGeometryCheckPassesAndFailsWithTheRuleMessage()
        {
            Rig rig = NewRig();
            // With RKB 10 m and a 30 m conductor the rule holds, so even the throwing form returns
            // true.
            Assert.True(rig.CheckWellGeometryAttributes(true));

            rig.sRKB = 40;
            // RKB 40 m exceeds the 30 m conductor. With false the failed check only returns false;
            // with true it throws the rule's message.
            Assert.False(rig.CheckWellGeometryAttributes(false));
            ObjectValueCustomException e = Assert.Throws<ObjectValueCustomException>(() => rig.CheckWellGeometryAttributes(true));
            Assert.Equal("The value of [Conductor].[Length] should be greate than the value of [Rig 7].[RKB]", e.Message);
        }

        [Fact]
        public void PumpModelRuleRejectsANegativeRodDiameter()
        {
            PumpModel model = PumpModel.New(dm);
            model.SetValue("Name", "Triplex 6x12");
            model.SetValue("RodDiameter", 0.0, true);
            // Zero is allowed, and a rule that holds gives an empty message rather than null.
            Assert.Equal(string.Empty, model.GetMsgCheckAttributeBusinesRulles("RodDiameter"));

            model.SetValue("RodDiameter", -1.0, true);
            Assert.Equal("Rod Diameter of Pump Model 'Triplex 6x12' should be not less than zero", model.GetMsgCheckAttributeBusinesRulles("RodDiameter"));
        }

        [Fact]
        public void CalculatedTfaFollowsTheNozzlesAndGivesErrorTextOnBadInput()
        {
            AWD awd = Well.Objects(dm).New().Childs("Well_AWD").New() as AWD;
            Bit bit = RigActivity.NewBitRun(dm, awd).BitRun.Childs("BitRun_Bit").New() as Bit;
            BitNozzle nozzle = bit.BitNozzles.New() as BitNozzle;
            nozzle.Size = 10;
            nozzle.Quantity = 3;
            // Size 10 gives pi * 5^2 = 78.54 per nozzle, so three give 235.62. The bit's TFA sums
            // its nozzles.
            Assert.Equal(3 * Math.PI * 25, bit.GetDouble("TFA", true).Value, 6);
            Assert.Equal(string.Empty, bit["TFA"]);

            nozzle.Quantity = 2;
            Assert.Equal(2 * Math.PI * 25, bit.GetDouble("TFA", true).Value, 6);

            // An empty size leaves TFA null, and the error text moves to the TFA entry of the
            // nozzle's indexer.
            nozzle.SetValue("Size", null, true);
            Assert.Null(nozzle.GetDouble("TFA", true));
            Assert.NotEqual(string.Empty, nozzle["TFA"]);
        }

        [Fact]
        public void ConductorPipeCandidatesAreCasingPipesOnly()
        {
            Rig rig = NewRig();
            Pipe riser = MudFixture.NewPipe(dm, DMConstants.pipetype_id_Riser, 533, 483);
            DMLink link = rig.RigFirstSection.GetLink("RigFirstSection_Pipe");

            Assert.False(link.CanBeUsed(riser));
            // The only variant offered is the rig's own casing conductor pipe; the riser is left
            // out.
            Assert.Equal(new DMObject[] { rig.RigFirstSection.Pipe }, link.GetVariants());
        }

        [Fact]
        public void CalculatedListFillsItself()
        {
            DMObjectList brines = dm.GetObjects("DM_CaBrMixed");

            // A calculated list holds its rows without any being added.
            Assert.Equal(26, brines.Count);
            Assert.Equal(11.7, CalcLibrary.Converter.Density.kgm3_to_ppg(brines.First.GetDouble("Density", true).Value), 6);
        }

        [Fact]
        public void ValuesAreSourceInBaseUnitsAndPlainInTheCurrentUnitSystem()
        {
            Rig rig = NewRig();
            dm.UnitSystem = dm.GetUnitSystem(2000);

            // sRKB holds base metres and RKB the current system: 10 m / 0.3048 = 32.808 ft.
            Assert.Equal(10 / 0.3048, rig.RKB, 6);
            Assert.Equal("ft", dm.GetMUAbreviation(DMConstants.domain_Depth_Length));
            rig.RKB = 100;
            // Setting the plain value converts back: 100 ft * 0.3048 = 30.48 m.
            Assert.Equal(30.48, rig.sRKB, 6);
        }

        [Fact]
        public void NewPitIsFilledByItsRig()
        {
            Pit pit = NewRig().Pits.New() as Pit;

            // A pit made under a rig starts as Reserve without being set.
            Assert.Equal(PitStatus.Reserve, pit.GetLink("Pit_PitStatus").ObjectID);
        }
    }
}
