/*
 * Checks that the analyser's configuration classes save their settings and read them back. Most
 * tests save through a class or write its file with WriteFile, call Reset on that class and read
 * its static instance again. The tests cover the measure settings with their range and flow
 * checks, the gain, window and scan files, how a line of an .ini file is parsed, and the XML motor
 * profiles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DataModel;
using Xunit;

namespace Analyser.Tests
{
    public class ConfigTests : TempConfig
    {
        private static void SaveMeasure(int timeSet, byte workmode = 0, double protectFlow = 0.5)
        {
            // Reading the asserts against these arguments: 40, 20, 2 and 15 come back as
            // FilterPaperTemp, VolumeSet, ConstantFlow and XPreHeatTime, and 3 and 4 as the two
            // COM indexes. workmode 0 comes back as TimeModel. The default protectFlow of 0.5 is
            // below the ConstantFlow of 2.
            MeasureConfig.MeasureConfigV.SaveConfig(40, protectFlow, 20, workmode, timeSet, 2, 15,
                new Dictionary<string, Filters> { { "Pb", Filters.One }, { "Cd", Filters.Two } },
                3, 4, "Cond1", 7, new[] { SaveSpectrum.BlankTwo, SaveSpectrum.IntensityCoefficient });
        }

        [Fact]
        public void MeasureSettingsAreSavedAndReadBack()
        {
            // 1440 is the TimeSet in place before any save.
            Assert.Equal(1440, MeasureConfig.MeasureConfigV.TimeSet);
            SaveMeasure(800);
            Reset(typeof(MeasureConfig));

            MeasureConfig m = MeasureConfig.MeasureConfigV;
            Assert.Equal(new object[] { 40.0, 20.0, 800, 2.0, 15, (byte)3, (byte)4, "Cond1", 7 },
                new object[] { m.FilterPaperTemp, m.VolumeSet, m.TimeSet, m.ConstantFlow, m.XPreHeatTime,
                    m.TempControlComIndex, m.TempHumidityComIndex, m.ConditionName, m.MethodID });
            Assert.Equal(WorkModel.TimeModel, m.WorkModelV);
            Assert.Equal(Filters.Two, m.MeasureElements["Cd"]);
            Assert.Equal(new[] { SaveSpectrum.BlankTwo, SaveSpectrum.IntensityCoefficient }, m.SaveSpecs);
        }

        [Fact]
        public void OutOfRangeSettingThrowsWithTheRangeFromTheRangeFile()
        {
            // The two keys differ in case and are split from their values by a tab and a space.
            // The expected 60-120 message shows that both lines are still read.
            WriteFile("Config/MeasureConfigRange.ini", "EnrichmentTimeMin\t60\nenrichmenttimemax 120\n");
            Exception ex = Assert.Throws<Exception>(() => SaveMeasure(200));
            Assert.Equal("富集时间取值范围为60-120。", ex.Message);
            // The rejected save writes no MeasureConfig.ini.
            Assert.False(File.Exists(Dir + "Config/MeasureConfig.ini"));
        }

        [Fact]
        public void VolumeModeNeedsProtectFlowBelowConstantFlow()
        {
            // protectFlow 2 equals the ConstantFlow of 2 in volume mode (workmode 1), so an equal
            // value is rejected as well.
            Exception ex = Assert.Throws<Exception>(() => SaveMeasure(800, 1, 2));
            Assert.Equal("总体积模式时最体保护流量必须小于恒定流量！", ex.Message);
            // The rejected save leaves the configuration in use as it was.
            Assert.Equal(1440, MeasureConfig.MeasureConfigV.TimeSet);
            Assert.Equal(WorkModel.TimeModel, MeasureConfig.MeasureConfigV.WorkModelV);
        }

        [Fact]
        public void GainWindowAndScanSettingsLoadSaveAndReadBack()
        {
            EHMXInitConfig.EHMXInitConfigV.FineGain = 8400;
            EHMXInitConfig.EHMXInitConfigV.SaveConfig("C2", 10, 1500, true, 1, 600, 2, "Fe");
            DemarcateElementConfig.DemarcateElementC.SaveConfig("Br", 0, 990, 1210, true);
            // The file sets only TubVoltage and ScanTime, so the 600 expected for TubCurrent is
            // the value that stands without a line.
            WriteFile("Config/ScanConfig.ini", "TubVoltage\t40\nScanTime 900\n");
            Reset(typeof(EHMXInitConfig));
            Reset(typeof(DemarcateElementConfig));

            EHMXInitConfig e = EHMXInitConfig.EHMXInitConfigV;
            Assert.Equal(new object[] { "C2", 10, 1500, true, (byte)1, 600, 2, "Fe", 8400 },
                new object[] { e.ConditionName, e.StartChannel, e.StopChannel, e.IfRestrictPeak, e.Line,
                    e.Channel, e.ChannelError, e.ElementText, e.FineGain });
            DemarcateElementConfig d = DemarcateElementConfig.DemarcateElementC;
            Assert.Equal(new object[] { "Br", 990, 1210, true }, new object[] { d.ElementName, d.StartChannel, d.EndChannel, d.IfRestrictPeak });
            Assert.Equal(new[] { 40.0, 600.0, 900.0 },
                new[] { ScanConfig.ScanConfigV.TubVoltage, ScanConfig.ScanConfigV.TubCurrent, ScanConfig.ScanConfigV.ScanTime });
        }

        [Fact]
        public void ConfigLineKeepsFirstKeyAndSpacedValueAndDropsKeyWithoutValue()
        {
            // Only the first ConditionName line counts, and a value keeps its inner space. Channel
            // has no value, so it stays at 553. A value that is not a number, abc, reads as 0.
            WriteFile("Config/EHMXInitConfig.ini", "ConditionName  A B\nConditionName X\nChannel\nStartChannel\tabc\n");
            EHMXInitConfig e = EHMXInitConfig.EHMXInitConfigV;
            Assert.Equal("A B", e.ConditionName);
            Assert.Equal(553, e.Channel);
            Assert.Equal(0, e.StartChannel);
        }

        [Fact]
        public void MotorProfilesLoadByNameSaveAndLoadAgain()
        {
            MotorConfig m = MotorConfig.MotorConfigV;
            Assert.Equal(5000, m["卷纸电机"].Steps);
            Assert.Equal(2, m["滤光片电机-3"].MotorIndexs);
            // A name with no profile gives an entry with 0 steps instead of throwing.
            Assert.Equal(0, m["无此电机"].Steps);
            m.RotaryEncoderStep = 300;
            m["卷纸电机"].Steps = 6000;
            m.SaveConfig();
            Reset(typeof(MotorConfig));

            m = MotorConfig.MotorConfigV;
            Assert.Equal(300, m.RotaryEncoderStep);
            Assert.Equal(6000, m["卷纸电机"].Steps);
            // All six profiles are kept after the save.
            Assert.Equal(6, m.motors.Length);
        }

        [Fact]
        public void UnreadableMotorFileKeepsDefaults()
        {
            // The XML is cut off, so the profiles keep their defaults.
            WriteFile("Config/MotorConfig.xml", "<MotorConfig><motors>");
            Assert.Equal(4500, MotorConfig.MotorConfigV["标样电机"].Steps);
        }
    }
}
