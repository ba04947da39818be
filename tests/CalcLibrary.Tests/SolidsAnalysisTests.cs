using System;
using CalcLibrary;
using Xunit;

namespace CalcLibrary.Tests
{
    public class SolidsAnalysisTests
    {
        [Fact]
        public void RatiosAndConcentrationsByHand()
        {
            Assert.Equal(75, SolidsAnalysis.OilRatio(60, 20), 9);
            Assert.Equal(25, SolidsAnalysis.WaterRatio(60, 20), 9);
            Assert.Equal(19, SolidsAnalysis.SolidsContent(60, 20, 1), 9);
            Assert.Equal(260, SolidsAnalysis.VolP_to_kgm3(10, 2.6), 9);
            Assert.Equal(250000, SolidsAnalysis.WeightPercent_to_PPM(25), 6);
        }

        /// <summary>
        /// API RP 13B-2 worked by hand: 2.5 ml 0.282 N AgNO3 per ml mud, 20 % water, 60 % oil.
        /// CaCl2 = 1.565 * 25000 = 39125 mg/L; W = 100*39125/(39125+200000) = 16.362 %;
        /// SG = 0.99707 + 0.007923 W + 0.00004964 W^2 = 1.14000; salt volume = (3.9125+20)/1.14 - 20 = 0.9759 %;
        /// LGS at 1300 kg/m3, BOSG 0.8, WMSG 4.2, DSSG 2.6: (19*4.2 + 21*1.14 + 60*0.8 - 130)/1.6 = 13.5875 %.
        /// </summary>
        [Fact]
        public void OilMudRetortAndChlorideAnalysisByHand()
        {
            Assert.Equal(39125, SolidsAnalysis.OBM.CaCl2Concentration(2.5), 6);
            double w = SolidsAnalysis.OBM.CaCl2WaterPhase(2.5, 20);
            Assert.Equal(16.362, w, 3);
            Assert.Equal(1140.0, SolidsAnalysis.OBM.BrineDensity(w), 1);
            Assert.Equal(0.9759, SolidsAnalysis.OBM.CaCl2PercentVolume(39125, 20, 1.14), 4);
            Assert.Equal(13.5875, SolidsAnalysis.OBM.LGSVolumePercent(1300, 21, 1.14, 60, 0.8, 4.2, 2.6), 4);
            Assert.Equal(5.4125, SolidsAnalysis.OBM.HGSVolumePercent(21, 60, 13.5875), 4);
            Assert.Equal(2.853 * 1.295 * 2, SolidsAnalysis.OBM.ExcessLime(2), 6);
            Assert.Equal(300000, SolidsAnalysis.OBM.CaCl2ConcInBrine(25, 1.2), 6);
            Assert.Equal(300000 * 0.6389, SolidsAnalysis.OBM.Salinity(25, 1.2), 0);
        }

        [Fact]
        public void OilMudBadInputThrowsWhatTheCallersCatch()
        {
            Assert.Throws<ArgumentException>(() => SolidsAnalysis.OBM.CaCl2PercentVolume(39125, 20, 0));
            Assert.Throws<ArithmeticException>(() => SolidsAnalysis.OBM.LGSVolumePercent(1300, 21, 1.14, 60, 0.8, 2.6, 2.6));
            Assert.ThrowsAny<ArithmeticException>(() => SolidsAnalysis.OilRatio(0, 0));
        }

        /// <summary>
        /// API RP 13B-1 worked by hand: 50000 mg/L Cl, 85 % water, no oil, 1200 kg/m3, barite 4.2.
        /// Vsw = 85*(1 + 5.88e-8*50000^1.2) = 87.18; SGsw = 1 + 1.94e-6*50000^0.95 = 1.05647 (published NaCl tables:
        /// about 1.056 at 8.2 wt% NaCl); Vs = 12.823; SGavg = (120 - 87.177*1.05647)/12.823 = 2.1759.
        /// </summary>
        [Fact]
        public void WaterMudSolidsAnalysisByHand()
        {
            double sw = SolidsAnalysis.WBM.SaltWaterContent(50000, 85);
            Assert.Equal(87.18, sw, 2);
            double sg = SolidsAnalysis.WBM.SaltWaterSpGr(50000);
            Assert.Equal(1.05647, sg, 5);
            double vs = SolidsAnalysis.WBM.CorrectedSolids(0, sw);
            double avg = SolidsAnalysis.WBM.SolidsAvgSpGr(1200, 0, 0, sw, sg);
            Assert.Equal(2.1759, avg, 3);
            double lgs = SolidsAnalysis.WBM.LGSContent(vs, 4.2, avg, 2.4);
            Assert.Equal(vs * (4.2 - avg) / 1.8, lgs, 9);
            Assert.Equal(vs - lgs, SolidsAnalysis.WBM.HGSContent(vs, lgs), 9);
            Assert.Equal(2, SolidsAnalysis.WBM.DrilledSolidsContent(5, 3), 9);
        }

        /// <summary>
        /// MBT balance by hand: 10*MBT = 0.70 B + CECsh/100 (LGS - B). LGS 100 kg/m3, MBT 5, shale 10 gives
        /// B = 40/0.6 = 66.67 kg/m3; with shale at 70/9 and LGS 5 % (130 kg/m3), B = (50 - 10.11)/0.6222 = 64.11 kg/m3.
        /// </summary>
        [Fact]
        public void BentoniteFromMethyleneBlueByHand()
        {
            Assert.Equal(66.667, SolidsAnalysis.WBM.BentoniteContent_1(100, 5, 10), 3);
            Assert.Equal(64.107 / 26, SolidsAnalysis.WBM.BentoniteContent(5, 5), 3);
        }
    }
}
