using CalcLibrary;
using Xunit;

namespace CalcLibrary.Tests
{
    public class GeometryTests
    {
        [Fact]
        public void AreaAndCylinderVolumesByHand()
        {
            // pi/4 * 0.2^2 = 0.0314159.
            Assert.Equal(0.0314159, Area.Disk(0.2), 6);
            Assert.Equal(0.0314159 * 100, Volume.Cilinder(0.2, 100), 4);
            // pi/4 * (0.2^2 - 0.1^2) * 10 = 0.235619
            Assert.Equal(0.235619, Volume.Cilinder(0.2, 0.1, 10), 6);
        }

        [Fact]
        public void AnnularVelocityAndFlowRateByHand()
        {
            // 216 x 127 mm annulus: pi/4 * (0.216^2 - 0.127^2) = 0.0239760 m2; 2 m3/min gives 83.417 m/min
            Assert.Equal(83.417, CalcLibrary.AnnularSection.Velocity(216, 127, 2), 3);
            // FlowRate is the inverse of Velocity: 83.417 m/min through the same annulus gives
            // back 2 m3/min.
            Assert.Equal(2, CalcLibrary.AnnularSection.FlowRate(216, 127, 83.417), 4);
        }

        // Published pump tables: triplex 6" x 12" = 0.1049 bbl/stk, duplex 6" x 16" with 2.5" rod = 0.1703 bbl/stk
        // (pi/2 * S * (2D^2 - d^2) / 9702 in3 per bbl), both at 100 % efficiency.
        [Theory]
        [InlineData(PumpType.Triplex, PumpAction.SingleAction, 6, 0, 12, 100, 0.1049)]
        [InlineData(PumpType.Duplex, PumpAction.DoubleAction, 6, 2.5, 16, 100, 0.1703)]
        [InlineData(PumpType.Triplex, PumpAction.SingleAction, 6, 0, 12, 90, 0.0944)]
        public void PumpVolumePerStrokeMatchesPublishedTables(PumpType aType, PumpAction aAction, double aLinerIn, double aRodIn, double aStrokeIn, double aEff, double aBbl)
        {
            // Inches are converted to metres at 0.0254, and the result is in m3. The 90 % row is
            // 0.1049 * 0.9 = 0.0944.
            double m3 = Pump.VolumePerStroke(aLinerIn * 0.0254, aStrokeIn * 0.0254, aRodIn * 0.0254, aType, aAction, aEff);
            // One oil barrel is 0.158987294928 m3.
            Assert.Equal(aBbl, m3 / 0.158987294928, 4);
        }

        [Fact]
        public void PumpOutputIsVolumePerStrokeTimesRate()
        {
            // 0.01668 m3 per stroke at 100 strokes gives 1.668.
            Assert.Equal(1.668, Pump.PumpOutPut(0.01668, 100), 6);
        }
    }
}
