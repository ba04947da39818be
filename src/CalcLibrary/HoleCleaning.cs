using System;

namespace CalcLibrary.HoleCleaning
{
	/// <summary>
	/// Cuttings transport. Velocities in m/min, density kg/m3, cuttings size mm, diameters mm,
	/// flow rate m3/min, ROP m/h, dial readings lb/100ft2.
	/// </summary>
	public static class Calculator
	{
		/// <summary>
		/// Terminal settling velocity of a sphere in a power-law fluid fitted at low shear
		/// (API RP 13D annular fit n = 0.657*log(R100/R3), k = 0.511*R100/170.2^n Pa*s^n), apparent viscosity at
		/// the particle shear rate v/d, Schiller-Naumann drag Cd = 24/Re*(1+0.15*Re^0.687) (0.44 above Re 1000),
		/// v = sqrt(4*g*d*(rho_p-rho)/(3*Cd*rho)).
		/// </summary>
		public static double GetSettlingVelocity(double aMudWeight, double aR100, double aR3, double aCuttingsSize, double aCuttingsDensity)
		{
			double n = 0.657 * Math.Log10(aR100 / aR3);
			double k = 0.511 * aR100 / Math.Pow(170.2, n);
			double d = aCuttingsSize / 1000;
			double weight = 4 * Hydraulic.Calculator.G * d * (aCuttingsDensity - aMudWeight) / (3 * aMudWeight);
			if (weight <= 0)
				return 0;
			// Cd(v)*v^2 grows with v, so the balance Cd*v^2 = weight is found by bisection.
			Func<double, double> cdv2 = v =>
			{
				double re = aMudWeight * v * d / (k * Math.Pow(v / d, n - 1));
				return (re < 1000 ? 24 / re * (1 + 0.15 * Math.Pow(re, 0.687)) : 0.44) * v * v;
			};
			double lo = 0, hi = 1;
			while (cdv2(hi) < weight && hi < 1e6) hi *= 2;
			for (int i = 0; i < 60; i++)
			{
				double mid = (lo + hi) / 2;
				if (cdv2(mid) < weight) lo = mid; else hi = mid;
			}
			return (lo + hi) / 2 * 60;
		}

		/// <summary>
		/// Transport efficiency Ft = (1 - vs/va) * 100, %.
		/// </summary>
		public static double TransportEffeciency(double aAnnVelocity, double aSlipVelocity)
		{
			return (1 - aSlipVelocity / aAnnVelocity) * 100;
		}

		/// <summary>
		/// Cuttings concentration in the annulus, Ca = ROP * pi/4 * d^2 / (Q * Ft) * 100, volume %.
		/// </summary>
		public static double GetCuttingConcentration(double aROP, double aHoleDiameter, double aFlowRate, double aTransportEff)
		{
			double cuttings = aROP / 60 * Area.Disk(aHoleDiameter / 1000);
			return cuttings / (aFlowRate * aTransportEff / 100) * 100;
		}

		/// <summary>
		/// Carrying capacity index (Robinson): CCI = K * AV * MW / 400000 with n = 3.32*log(R600/R300),
		/// K = 511^(1-n) * R300 (cP), AV in ft/min and MW in lb/gal.
		/// </summary>
		public static double GetCCI(double aAnnVelocity, double aMudWeight, double aR600, double aR300)
		{
			double n = 3.32 * Math.Log10(aR600 / aR300);
			double k = Math.Pow(511, 1 - n) * aR300;
			return k * (aAnnVelocity / 0.3048) * Converter.Density.kgm3_to_ppg(aMudWeight) / 400000;
		}
	}
}
