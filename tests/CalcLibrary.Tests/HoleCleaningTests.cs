using System;
using Xunit;
using HC = CalcLibrary.HoleCleaning.Calculator;

namespace CalcLibrary.Tests
{
    public class HoleCleaningTests
    {
        [Fact]
        public void SettlingVelocityMatchesStokesLawAtLowReynolds()
        {
            // R100/R3 = 10^(1/0.657) makes n = 1, so mu = 0.511*100/170.2 = 0.30024 Pa*s;
            // Stokes: g*d^2*(rho_p-rho)/(18*mu), 0.5 mm, 2600 in 1000 kg/m3 = 0.043551 m/min
            double r3 = 100 / Math.Pow(10, 1 / 0.657);
            Assert.Equal(0.043551, HC.GetSettlingVelocity(1000, 100, r3, 0.5, 2600), 0.043551 * 0.005);
        }

        [Fact]
        public void TransportAndConcentrationByHand()
        {
            // Ft = (1 - 15/60)*100 = 75 %
            Assert.Equal(75, HC.TransportEffeciency(60, 15), 9);
            // 20 m/h in 215.9 mm: 20/60*pi/4*0.2159^2 = 0.012203 m3/min; /(2*0.75)*100 = 0.81355 %
            Assert.Equal(0.81355, HC.GetCuttingConcentration(20, 215.9, 2, 75), 5);
        }

        [Fact]
        public void CarryingCapacityIndexRobinson()
        {
            // R600 60, R300 40: n = 0.58462, K = 511^(1-n)*40 = 533.43 cP; 120 ft/min, 10 ppg: K*AV*MW/400000 = 1.6003
            Assert.Equal(1.6003, HC.GetCCI(120 * 0.3048, 1198.26427, 60, 40), 4);
        }
    }
}
