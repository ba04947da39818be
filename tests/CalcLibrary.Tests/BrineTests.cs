using CalcLibrary;
using Xunit;
using FormateMud = CalcLibrary.SolidsAnalysis.FormateMud;

namespace CalcLibrary.Tests
{
    public class BrineTests
    {
        [Fact]
        public void ConvertersUseExactUnitDefinitions()
        {
            // 1 lb/gal = 119.826427 kg/m3, so fresh water at 1000 kg/m3 is 8.3454 ppg
            Assert.Equal(8.3454, Converter.Density.kgm3_to_ppg(1000), 4);
            Assert.Equal(1198.26427, Converter.Density.ppg_to_kgm3(10), 5);
            Assert.Equal(45.359237, Converter.Mass.lb_to_kg(100), 9);
            Assert.Equal(15.8987294928, Converter.Volume.bbl_to_m3(100), 9);
        }

        // Published formate brine data (Cabot): potassium formate 1.57 SG at 75 wt %, cesium formate saturated near
        // 2.30 SG at 81.7 wt % (NIST solubility, 21 C); sodium formate by the SodiumFormate table fit: 1.3101 at 45 wt %.
        [Theory]
        [InlineData(FormateMud.SaltType.Potassium, 75, 1570)]
        [InlineData(FormateMud.SaltType.Cesium, 81.7, 2300)]
        [InlineData(FormateMud.SaltType.Sodium, 45, 1310.1)]
        public void FormateBrineDensityFollowsPublishedData(FormateMud.SaltType aSalt, double aWeightP, double aDensity)
        {
            Assert.Equal(aDensity, FormateMud.BrineDensity(aSalt, aWeightP), 0);
        }

        /// <summary>
        /// By hand: 50 wt % potassium formate has SG 1/(1 - 0.48408*0.5) = 1.31934, 659670 mg/L salt; back to 50 wt %.
        /// Water 50 * 1.31934 = 65.967 % of brine. A 1.935 SG potassium/cesium blend is half of each brine by volume:
        /// (0.5*1.57*75 + 0.5*2.30*81.7) / 1.935 = 78.98 wt %.
        /// </summary>
        [Fact]
        public void FormateCompositionByHand()
        {
            Assert.Equal(50, FormateMud.SaltWeightPercent(FormateMud.SaltType.Potassium, 659670), 2);
            Assert.Equal(65.967, FormateMud.WaterContent(FormateMud.SaltType.Potassium, 50), 3);
            Assert.Equal(75, FormateMud.SaltWeightPercent(FormateMud.WeightedSystem.Potassium, 1.57), 2);
            Assert.Equal(78.98, FormateMud.SaltWeightPercent(FormateMud.WeightedSystem.PotassiumCesium, 1.935), 2);
            Assert.Equal(1177.5, FormateMud.SaltConcentration(FormateMud.WeightedSystem.Potassium, 1.57), 1);
        }

        /// <summary>
        /// Weighted (brine-only) mud by hand: 1500 kg/m3, filtrate 1.45 SG, DSSG 2.6: LGS = 100*0.05/1.15 = 4.348 %,
        /// brine 95.652 %. Unweighted: 1150 kg/m3 with 1100 kg/m3 brine, 10 % oil at 800: brine = (115000 - 8000 -
        /// 234000)/(1100 - 2600) = 84.667 %, LGS = 5.333 %.
        /// </summary>
        [Fact]
        public void FormateMudMassBalanceByHand()
        {
            double lgs = FormateMud.LGSCorrectedVolume(1500, 1.45, 2.6);
            Assert.Equal(4.348, lgs, 3);
            Assert.Equal(95.652, FormateMud.BrineContentInMud(lgs), 3);
            double brine = FormateMud.BrineContentInMud(1150, 2.6, 1100, 10, 800);
            Assert.Equal(84.667, brine, 3);
            Assert.Equal(5.333, FormateMud.LGSCorrectedVolume(brine, 10), 3);
            Assert.Equal(50, FormateMud.WaterContentInMud(80, 62.5), 9);
            Assert.Equal(15, FormateMud.SaltContentInMud(5, 70, 10), 9);
            Assert.Equal(20, FormateMud.TotalSolidsContent(5, 15), 9);
        }
    }
}
