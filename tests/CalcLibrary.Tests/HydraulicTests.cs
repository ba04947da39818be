using CalcLibrary.Hydraulic;
using Xunit;

namespace CalcLibrary.Tests
{
    public class HydraulicTests
    {
        class Fann : IRPMData
        {
            public double R600 { get; set; }
            public double R300 { get; set; }
            public double R200 { get; set; }
            public double R100 { get; set; }
            public double R6 { get; set; }
            public double R3 { get; set; }
        }

        static readonly Fann mud = new Fann { R600 = 60, R300 = 40, R6 = 8, R3 = 6 };

        [Fact]
        public void BinghamParametersByHand()
        {
            // API RP 13B-1: PV = 60-40 = 20, YP = 40-20 = 20, LSYP = 2*6-8 = 4
            Assert.Equal(20, Calculator.Rheology.GetPV(mud));
            Assert.Equal(20, Calculator.Rheology.GetYP(mud));
            Assert.Equal(4, Calculator.Rheology.GetLSYP(mud));
        }

        [Fact]
        public void ModelFactorsByHand()
        {
            // power law: n = 3.32*log(60/40) = 0.58462, k = 40/511^n = 1.04389; no yield stress
            object pl = Calculator.GetMethod("Power Law").GetRHFactors(mud);
            Assert.False(pl is INKt0Factors);
            Assert.Equal(0.58462, ((INKFactors)pl).n, 5);
            Assert.Equal(1.04389, ((INKFactors)pl).k, 5);
            // Herschel-Bulkley: t0 = 4, n = 3.32*log(56/36) = 0.63706, k = 36/511^n = 0.67745
            INKt0Factors hb = (INKt0Factors)Calculator.GetMethod("Herschel-Bulkley").GetRHFactors(mud);
            Assert.Equal(4, hb.t0);
            Assert.Equal(0.63706, hb.n, 5);
            Assert.Equal(0.67745, hb.k, 5);
        }

        [Theory]
        [InlineData("Bingham Plastic", typeof(BinghamPlastic))]
        [InlineData("power law", typeof(PowerLaw))]
        [InlineData("Herschel-Bulkley", typeof(HerschelBulkley))]
        [InlineData("Casson", null)]
        [InlineData("", null)]
        public void GetMethodByNameOrNullForUnknown(string name, System.Type expected)
        {
            Assert.Equal(expected, Calculator.GetMethod(name)?.GetType());
        }

        // Newtonian fluid (R600 = 2*R300: PV 10 mPa*s, YP 0) in a 100 mm pipe, rho 1000:
        // laminar Hagen-Poiseuille 32*mu*v/D^2 at 6 m/min (Re 1000) = 3.2 Pa/m;
        // turbulent Blasius 2*0.0791/Re^0.25*rho*v^2/D at 600 m/min (Re 1e5) = 8.90 kPa/m (Dodge-Metzner n = 1 is 0.6 % lower);
        // 200 x 100 mm annulus as a slot, laminar 48*mu*v/Dh^2 at 6 m/min = 4.8 Pa/m.
        // Critical velocity at Re 2100: 2100*mu/(rho*D) = 0.21 m/s = 12.6 m/min (pipe).
        [Theory]
        [InlineData(100, 0, 6, 0.0032, 1000, FlowType.Laminar)]
        [InlineData(100, 0, 600, 8.84, 100000, FlowType.Turbulent)]
        [InlineData(200, 100, 6, 0.0048, 666.7, FlowType.Laminar)]
        public void NewtonianPressureLossAgainstTextbook(double od, double id, double v, double gradient, double re, FlowType type)
        {
            PLResult res = Calculator.GetMethod("Bingham Plastic").PressureLoss(od, id, 1000, new Fann { R600 = 20, R300 = 10 }, v);
            Assert.Equal(gradient, res.PLGradient, gradient * 0.01);
            Assert.Equal(re, res.ReinoldsNumber, 0.1);
            Assert.Equal(type, res.FlowType);
            if (id == 0)
                Assert.Equal(12.6, res.CriticalVelocity, 3);
        }

        [Fact]
        public void BinghamYieldStressAddsBuckinghamTerm()
        {
            // PV 10, YP 10 lb/100ft2 = 5.11 Pa, 100 mm pipe, 0.1 m/s: 32*mu*v/D^2 + 16*ty/(3*D) = 3.2 + 272.5 = 275.7 Pa/m
            PLResult res = Calculator.GetMethod("Bingham").PressureLoss(100, 0, 1000, new Fann { R600 = 30, R300 = 20 }, 6);
            Assert.Equal(0.2757, res.PLGradient, 4);
            Assert.Equal(FlowType.Laminar, res.FlowType);
        }

        [Fact]
        public void BitLossImpactForceAndPowerAgainstFieldFormulas()
        {
            // 10 ppg, 400 gpm, TFA 0.5 in2 (Bourgoyne et al., Applied Drilling Engineering, eq. 4.31):
            // dP = 8.311e-5*MW*Q^2/(0.95^2*TFA^2) = 589.4 psi = 4064 kPa;
            // IF = MW*Q*Vn/1932 with Vn = 0.3208*Q/TFA = 531.35 lbf = 2363.5 N
            Assert.Equal(4064, Calculator.Bit.PressureLoss(322.58, 1.5141647, 1198.26427), 4064 * 0.002);
            Assert.Equal(2363.5, Calculator.Bit.JetImpactForce(1.5141647, 1198.26427, 322.58), 2363.5 * 0.002);
            // 1 m3/min at 6000 kPa = 100 kW; 9806.65 Pa over 1 m is 1000 kg/m3; 3 m3/min through 0.01 m2 is 300 m/min
            Assert.Equal(100, Calculator.GetHydraulicPower(1, 6000), 9);
            Assert.Equal(1000, Calculator.PressureToDensity(9806.65, 1), 9);
            Assert.Equal(300, Calculator.GetVelocity(3, 0.01), 9);
        }
    }
}
