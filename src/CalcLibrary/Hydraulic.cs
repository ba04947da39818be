using System;

namespace CalcLibrary.Hydraulic
{
	/// <summary>
	/// Rotational viscometer dial readings (lb/100ft2) at 600, 300, 200, 100, 6 and 3 rpm.
	/// </summary>
	public interface IRPMData
	{
		double R600 { get; }
		double R300 { get; }
		double R200 { get; }
		double R100 { get; }
		double R6 { get; }
		double R3 { get; }
	}

	/// <summary>
	/// Power-law factors of tau = k * gamma^n (k in lb/100ft2 * s^n).
	/// </summary>
	public interface INKFactors
	{
		double n { get; }
		double k { get; }
	}

	/// <summary>
	/// Herschel-Bulkley factors of tau = t0 + k * gamma^n (t0 in lb/100ft2).
	/// </summary>
	public interface INKt0Factors : INKFactors
	{
		double t0 { get; }
	}

	/// <summary>
	/// Hole section type as stored in HoleSection.HSType; the values are those of WellDesign.WCDetailType.
	/// </summary>
	public enum HSType : byte { HoleSection = (byte)WellDesign.WCDetailType.OpenHole }

	public enum FlowType : byte { Laminar, Transitional, Turbulent }

	/// <summary>
	/// Result of CustomMethod.PressureLoss: velocities in m/min, gradient in kPa/m.
	/// </summary>
	public class PLResult
	{
		public double CriticalVelocity;
		public double PLGradient;
		public double ReinoldsNumber;
		public FlowType FlowType;
	}

	class NKFactors : INKFactors
	{
		public NKFactors(double an, double ak) { n = an; k = ak; }
		public double n { get; private set; }
		public double k { get; private set; }
	}

	class NKt0Factors : NKFactors, INKt0Factors
	{
		public NKt0Factors(double an, double ak, double at0) : base(an, ak) { t0 = at0; }
		public double t0 { get; private set; }
	}

	/// <summary>
	/// A rheology model. Pressure loss follows API RP 13D (2010) for the generalised
	/// Herschel-Bulkley fluid tau = t0 + k*gamma^n, of which Bingham plastic (n = 1) and power law (t0 = 0)
	/// are special cases.
	/// </summary>
	public abstract class CustomMethod
	{
		/// <summary>
		/// Dial reading (lb/100ft2) to Pa for an R1-B1-F1 viscometer: 1 dial unit = 0.511 Pa.
		/// </summary>
		const double DialToPa = 0.511;

		/// <summary>
		/// Fits the model to the dial readings; the result implements INKFactors and, with a yield stress, INKt0Factors.
		/// </summary>
		public abstract object GetRHFactors(IRPMData aRheology);

		/// <summary>
		/// Pressure loss of flow inside a pipe (aID = 0, aOD its inner diameter) or in an annulus.
		/// Diameters in mm, mud weight kg/m3, velocity m/min.
		/// </summary>
		public PLResult PressureLoss(double aOD, double aID, double aMudWeight, IRPMData aRheology, double aVelocity)
		{
			object f = GetRHFactors(aRheology);
			double n = (f as INKFactors).n;
			double k = (f as INKFactors).k * DialToPa;
			double t0 = f is INKt0Factors ? (f as INKt0Factors).t0 * DialToPa : 0;
			// Pipe (alpha = 0) or concentric annulus as a slot (alpha = 1), hydraulic diameter in m.
			double alpha = aID > 0 ? 1 : 0;
			double d = (aOD - aID) / 1000;
			double v = aVelocity / 60;
			// Geometry factor G and wall shear stress tau_w = ((4-a)/(3-a))^n * t0 + k * (8*G*v/d)^n.
			double g = ((3 - alpha) * n + 1) / ((4 - alpha) * n) * (1 + alpha / 2);
			Func<double, double> tauW = vel => Math.Pow((4 - alpha) / (3 - alpha), n) * t0 + k * Math.Pow(8 * g * vel / d, n);
			// Generalised Reynolds number Re = 8*rho*v^2/tau_w; laminar below 3470-1370n, turbulent above 4270-1370n.
			Func<double, double> re = vel => 8 * aMudWeight * vel * vel / tauW(vel);
			double reLam = 3470 - 1370 * n, reTurb = 4270 - 1370 * n;

			PLResult res = new PLResult();
			res.ReinoldsNumber = re(v);
			res.FlowType = res.ReinoldsNumber < reLam ? FlowType.Laminar : res.ReinoldsNumber > reTurb ? FlowType.Turbulent : FlowType.Transitional;

			// Critical velocity: Re(v) = 3470-1370n, found by bisection (Re grows with v for n < 2).
			double lo = 0, hi = 1;
			while (re(hi) < reLam && hi < 1e6) hi *= 2;
			for (int i = 0; i < 60; i++)
			{
				double mid = (lo + hi) / 2;
				if (re(mid) < reLam) lo = mid; else hi = mid;
			}
			res.CriticalVelocity = hi * 60;

			// Fanning friction: laminar 16/Re, transitional 16*Re/Rec^2, turbulent a/Re^b, blended as in API RP 13D.
			double fLam = 16 / res.ReinoldsNumber;
			double fTrans = 16 * res.ReinoldsNumber / (reLam * reLam);
			double fTurb = (Math.Log10(n) + 3.93) / 50 / Math.Pow(res.ReinoldsNumber, (1.75 - Math.Log10(n)) / 7);
			double fPart = Math.Pow(Math.Pow(fTrans, -8) + Math.Pow(fTurb, -8), -1.0 / 8);
			double fr = Math.Pow(Math.Pow(fPart, 12) + Math.Pow(fLam, 12), 1.0 / 12);
			// dP/dL = 2*f*rho*v^2/d, Pa/m to kPa/m.
			res.PLGradient = 2 * fr * aMudWeight * v * v / d / 1000;
			return res;
		}
	}

	/// <summary>
	/// Bingham plastic: n = 1, k = PV (dial*s), t0 = YP.
	/// </summary>
	public class BinghamPlastic : CustomMethod
	{
		public override object GetRHFactors(IRPMData aRheology)
		{
			return new NKt0Factors(1, Calculator.Rheology.GetPV(aRheology) / 511, Calculator.Rheology.GetYP(aRheology));
		}
	}

	/// <summary>
	/// Power law from the 600 and 300 rpm readings: n = 3.32*log(R600/R300), k = R300/511^n.
	/// </summary>
	public class PowerLaw : CustomMethod
	{
		public override object GetRHFactors(IRPMData aRheology)
		{
			double n = 3.32 * Math.Log10(aRheology.R600 / aRheology.R300);
			return new NKFactors(n, aRheology.R300 / Math.Pow(511, n));
		}
	}

	/// <summary>
	/// Herschel-Bulkley per API RP 13D: t0 = 2*R3 - R6, n = 3.32*log((R600-t0)/(R300-t0)), k = (R300-t0)/511^n.
	/// </summary>
	public class HerschelBulkley : CustomMethod
	{
		public override object GetRHFactors(IRPMData aRheology)
		{
			double t0 = Calculator.Rheology.GetLSYP(aRheology);
			double n = 3.32 * Math.Log10((aRheology.R600 - t0) / (aRheology.R300 - t0));
			return new NKt0Factors(n, (aRheology.R300 - t0) / Math.Pow(511, n), t0);
		}
	}

	/// <summary>
	/// Drilling hydraulics. Flow rate m3/min, pressure kPa, density kg/m3, TFA mm2.
	/// </summary>
	public static class Calculator
	{
		/// <summary>
		/// Standard gravity, m/s2.
		/// </summary>
		public const double G = 9.80665;

		/// <summary>
		/// Rheology model by name (Bingham plastic, power law, Herschel-Bulkley; case, spaces and dashes ignored);
		/// null for an unknown name.
		/// </summary>
		public static CustomMethod GetMethod(string aName)
		{
			string name = (aName ?? "").ToLowerInvariant().Replace(" ", "").Replace("-", "");
			if (name.StartsWith("bingham"))
				return new BinghamPlastic();
			if (name == "powerlaw")
				return new PowerLaw();
			if (name.StartsWith("herschel"))
				return new HerschelBulkley();
			return null;
		}

		/// <summary>
		/// v = Q / A.
		/// </summary>
		public static double GetVelocity(double aFlowRate, double aArea)
		{
			return aFlowRate / aArea;
		}

		/// <summary>
		/// Hydraulic power N = Q * p: m3/min and kPa give kW.
		/// </summary>
		public static double GetHydraulicPower(double aFlowRate, double aPressure)
		{
			return aFlowRate / 60 * aPressure;
		}

		/// <summary>
		/// Equivalent density of a pressure at a vertical depth, rho = p / (g * h): Pa and m give kg/m3.
		/// </summary>
		public static double PressureToDensity(double aPressure, double aTVD)
		{
			return aPressure / (G * aTVD);
		}

		/// <summary>
		/// Bingham parameters from the dial readings (API RP 13B-1).
		/// </summary>
		public static class Rheology
		{
			/// <summary>
			/// PV = R600 - R300, mPa*s.
			/// </summary>
			public static double GetPV(IRPMData aData)
			{
				return aData.R600 - aData.R300;
			}

			/// <summary>
			/// YP = R300 - PV, lb/100ft2.
			/// </summary>
			public static double GetYP(IRPMData aData)
			{
				return aData.R300 - GetPV(aData);
			}

			/// <summary>
			/// Low-shear yield point LSYP = 2*R3 - R6, lb/100ft2.
			/// </summary>
			public static double GetLSYP(IRPMData aData)
			{
				return 2 * aData.R3 - aData.R6;
			}
		}

		/// <summary>
		/// Bit nozzles: jet velocity v = Q/TFA, nozzle discharge coefficient 0.95.
		/// </summary>
		public static class Bit
		{
			const double Cd = 0.95;

			/// <summary>
			/// Bit pressure drop dP = rho * v^2 / (2 * Cd^2), kPa.
			/// </summary>
			public static double PressureLoss(double aTFA, double aFlowRate, double aMudWeight)
			{
				double v = aFlowRate / 60 / (aTFA / 1000000);
				return aMudWeight * v * v / (2 * Cd * Cd) / 1000;
			}

			/// <summary>
			/// Jet impact force F = rho * Q * v, N.
			/// </summary>
			public static double JetImpactForce(double aFlowRate, double aMudWeight, double aTFA)
			{
				double q = aFlowRate / 60;
				return aMudWeight * q * q / (aTFA / 1000000);
			}
		}
	}
}
