/*
 * Checks the DataModel types with xUnit facts that build their inputs in memory or as files under
 * Dir, call one type and assert the results. The spectrum facts use a synthetic Gaussian peak, so
 * its peak channel, width, fits and matching scores are known in advance, and files written by
 * Save are read back through Open. Other facts cover pure-element spectra, calculation methods,
 * measurement results, the log file, volt-to-word conversion and number formatting.
 */
using System;
using System.IO;
using DataModel;
using Xunit;

namespace Analyser.Tests
{
    public class DataTests : TempConfig
    {
        /// <summary>
        /// Returns 2048 channels of height*exp(-(i-centre)^2/(2*sigma^2)), each rounded to the
        /// nearest integer, so channel centre holds exactly height. With sigma 10 and height 10000,
        /// the channel ten away holds 6065, and the width at half height is 2.3548*10, about 23.5
        /// channels.
        /// </summary>
        private static int[] Gauss(int centre, double sigma, double height)
        {
            int[] data = new int[2048];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = (int)Math.Round(height * Math.Exp(-(i - centre) * (i - centre) / (2 * sigma * sigma)));
            }
            return data;
        }

        [Fact]
        public void SpectrumSavesOpensAndFindsThePeak()
        {
            Spectrum sp = new Spectrum();
            sp.ConditionInfoV = new ConditionInfo { TubVoltage = 35, TubCurrent = 600, FilterValue = Filters.Two, MeasureTime = 180 };
            sp.DataBak = Gauss(553, 10, 10000);
            sp.Save(Dir + "MeasureSpectrums\\a.spe");

            Spectrum back = new Spectrum();
            Assert.True(back.Open(Dir + "MeasureSpectrums\\a.spe"));
            Assert.Equal(sp.DataBak, back.DataBak);
            // These are compared as object arrays, so the types must match as well as the values:
            // voltage and current come back as double, Filters.Two comes back as the byte 2
            // through Filter, and the time comes back as int.
            Assert.Equal(new object[] { 35.0, 600.0, (byte)2, 180 }, new object[] { back.TubVoltage, back.TubCurrent, back.Filter, back.MeasureTime });
            Assert.Equal(553, back.ChannOfMaxValue);
            // Precision 0 rounds the fitted channel before comparing, so any fit within half a
            // channel of 553 passes.
            Assert.Equal(553, back.FitChannOfMaxValue(), 0);
            Assert.InRange(back.HalfHeightWidth(), 23, 26);
            double fwhm = 0, ph = 0;
            back.FitPeakGauss(553, 30, ref fwhm, ref ph);
            Assert.InRange(fwhm, 23, 26);
            // Spectrum.time is static, so it is set back to 0 straight after this check to keep it
            // out of the following asserts and facts.
            Spectrum.time = 20000;
            Assert.Equal(553, back.FitChannOfMaxValue(), 0);
            Spectrum.time = 0;
            // Matching a spectrum against its own data scores 1 to six decimals, while the same
            // peak moved 47 channels, almost five sigma, scores below 0.1.
            Assert.Equal(1.0, back.Matching(back.Data), 6);
            Assert.True(back.Matching(Gauss(600, 10, 10000)) < 0.1);
        }

        [Fact]
        public void SmoothStartsFromRawCountsEachTime()
        {
            Spectrum sp = new Spectrum { DataBak = new int[20] };
            sp.DataBak[10] = 1600;
            // Smoothing twice must give the same Data as smoothing once, which holds only if
            // Smooth works from DataBak rather than from the already smoothed Data.
            sp.Smooth();
            int[] once = (int[])sp.Data.Clone();
            sp.Smooth();
            Assert.Equal(once, sp.Data);
            Assert.True(sp.Data[10] < 1600 && sp.Data[9] > 0 && sp.Data[11] > 0);
            // The 5-point kernel is symmetric, so a single peak spreads evenly to both sides.
            Assert.Equal(sp.Data[9], sp.Data[11]);
            Assert.Equal(1600, sp.DataBak[10]);
        }

        [Fact]
        public void SpectrumMadeFromCountsSavesThemUnderAPlainFileName()
        {
            Spectrum sp = new Spectrum(new ConditionInfo { MeasureTime = 180 }, new[] { 5, 9, 7 });
            // A bare file name resolves against the current directory rather than Dir, so the fact
            // deletes the file itself after reading it back.
            sp.Save("plain.spe");
            Spectrum back = new Spectrum();
            Assert.True(back.Open("plain.spe"));
            File.Delete("plain.spe");
            Assert.Equal(new[] { 5, 9, 7 }, back.DataBak);
        }

        [Fact]
        public void OpenOfMissingOrMalformedFileFails()
        {
            // The second field is not a number, and Open must report false here, as it does for an
            // absent file, rather than throw.
            File.WriteAllText(Dir + "bad.spe", "<Spectrum><Condition/><Data>1,x,</Data></Spectrum>");
            Assert.False(new Spectrum().Open(Dir + "missing.spe"));
            Assert.False(new Spectrum().Open(Dir + "bad.spe"));
        }

        [Fact]
        public void PureSpectrumIsCountsPerSecond()
        {
            Spectrum sp = new Spectrum { DataBak = new int[10] };
            for (int i = 0; i < 10; i++)
            {
                sp.DataBak[i] = 550;
            }
            // Ten channels of 550 counts over 100 s: LoadPureSpec gives 550/100 = 5.5 per channel,
            // in counts per second.
            sp.ConditionInfoV.MeasureTime = 100;
            sp.Save(Dir + "Config\\PureSpectrum\\Pb.spe");

            ElementInfo e = new ElementInfo();
            e.LoadPureSpec(Dir + "Config\\PureSpectrum\\Pb.spe");
            Assert.Equal(10, e.SpectrumDataLen);
            Assert.Equal(5.5, e.SpectrumData[5]);
        }

        [Fact]
        public void CalculationMethodKeepsOneRecordPerElementAndSample()
        {
            CalculateMethod m = new CalculateMethod { ID = 1 };
            m.Elements = new[] { new ElementInfo { Caption = "Pb", Content = 1.5 }, new ElementInfo { Caption = "Cd", Content = 2 } };
            // The second S1/Pb record is a duplicate and is dropped, not merged, so the first
            // Content of 1 survives and only three records remain.
            m.AddSampleRecordInfoData(new SampleRecordInfo { SampleName = "S1", ElementName = "Pb", Content = 1 });
            m.AddSampleRecordInfoData(new SampleRecordInfo { SampleName = "S1", ElementName = "Pb", Content = 9 });
            m.AddSampleRecordInfoData(new SampleRecordInfo { SampleName = "S1", ElementName = "Cd" });
            m.AddSampleRecordInfoData(new SampleRecordInfo { SampleName = "S2", ElementName = "Pb" });
            Assert.Equal(3, m.SampleDatas.Length);
            Assert.Equal(1, m.SampleDatas[0].Content);

            m.DeleteSampleRecordBySampleName("S1");
            Assert.Equal("S2", Assert.Single(m.SampleDatas).SampleName);
            m.DeleteSampleRecordByElementName("Pb");
            Assert.Empty(m.SampleDatas);

            // ElementsCopy hands out separate ElementInfo objects, so editing the copy leaves the
            // method's Pb at 1.5. The indexer looks elements up by Caption and returns null for an
            // absent one.
            ElementInfo[] copy = m.ElementsCopy();
            copy[0].Content = 7;
            Assert.Equal(1.5, m["Pb"].Content);
            Assert.Null(m["Zn"]);
            Assert.True(m.Equals(new CalculateMethod { ID = 1, Desc = "other" }));

            ConditionInfo c = new ConditionInfo { ConditionName = "C", TubVoltage = 30, MeasureTime = 60 }.Copy();
            Assert.Equal(new object[] { "C", 30.0, 60 }, new object[] { c.ConditionName, c.TubVoltage, c.MeasureTime });
        }

        [Fact]
        public void MeasureDataLooksUpAndCopiesResults()
        {
            // Copy is deep: changing Pb in the copy leaves the original at 0.12, and a missing
            // element gives null.
            MeasureData d = new MeasureData { new ElementContent("Pb", 0.12), new ElementContent("Cd", 0.03) };
            MeasureData copy = d.Copy();
            copy["Pb"].Content = 9;
            Assert.Equal(0.12, d["Pb"].Content);
            Assert.Null(d["Zn"]);
        }

        [Fact]
        public void LogWritesHeaderOnceThenLines()
        {
            // Both AddLog calls append to one file. The header line is written only once, followed
            // by one tab-separated line per entry with the time as yyyy-MM-dd HH:mm:ss.
            new LogInfo(new DateTime(2024, 5, 6, 7, 8, 9), "Measure", "OK", "first").AddLog();
            new LogInfo(new DateTime(2024, 5, 6, 7, 9, 0), "Measure", "Fail", "second").AddLog();
            Assert.Equal(new[] { "LogTime\tOperation\tOperationStatus\tMessage",
                "2024-05-06 07:08:09\tMeasure\tOK\tfirst", "2024-05-06 07:09:00\tMeasure\tFail\tsecond" },
                File.ReadAllLines(GlobalDefine.LogInfo_LogFileName));
        }

        [Fact]
        public void VoltsConvertToDacWordsAndBack()
        {
            // Unsigned words are 16000 per volt, clamped to 0..65535. For example, 4.096 V would
            // be 65536, one past the top, and -0.5 V falls to 0. Signed words use the same scale
            // and clamp at 32767.
            Assert.Equal(16000, DMDataConverter.VoltageToWord(1.0));
            Assert.Equal(-8000, DMDataConverter.VoltageToSWord(-0.5));
            Assert.Equal(65535, DMDataConverter.VoltageToWord(4.096));
            Assert.Equal(0, DMDataConverter.VoltageToWord(-0.5));
            Assert.Equal(32767, DMDataConverter.VoltageToSWord(4.096));
            Assert.Equal(1.0, DMDataConverter.WordToVoltage(16000));
            Assert.Equal(-0.5, DMDataConverter.SWordToVoltage(-8000));
        }

        [Fact]
        public void NumbersFormatWithThreeDecimalsNoGrouping()
        {
            // NumberToString.ToString matches the current culture's F3 text for both double and
            // decimal: three decimals with no group separators. DealPoint rounds 1.23456 to 1.235.
            Assert.Equal(1234.5.ToString("F3"), NumberToString.ToString(1234.5));
            Assert.Equal(2.5m.ToString("F3"), NumberToString.ToString(2.5m));
            Assert.Equal(1.235, NumberToString.DealPoint(1.23456));
        }
    }
}
