using System;

namespace CalcLibrary
{
	/// <summary>
	/// Plane areas.
	/// </summary>
	public static class Area
	{
		/// <summary>
		/// Area of a disk, pi*d^2/4, in the square of the diameter's unit.
		/// </summary>
		public static double Disk(double aDiameter)
		{
			return Math.PI * aDiameter * aDiameter / 4;
		}
	}

	/// <summary>
	/// Volumes of bodies; lengths in one unit (m gives m3).
	/// </summary>
	public static class Volume
	{
		/// <summary>
		/// Solid cylinder, pi*d^2/4*L.
		/// </summary>
		public static double Cilinder(double aDiameter, double aLength)
		{
			return Area.Disk(aDiameter) * aLength;
		}

		/// <summary>
		/// Hollow cylinder (annulus), pi*(od^2-id^2)/4*L.
		/// </summary>
		public static double Cilinder(double aOD, double aID, double aLength)
		{
			return (Area.Disk(aOD) - Area.Disk(aID)) * aLength;
		}
	}

	/// <summary>
	/// Flow in an annulus (or a pipe with aID = 0): diameters in mm, flow rate in m3/min, velocity in m/min.
	/// </summary>
	public static class AnnularSection
	{
		/// <summary>
		/// Mean velocity, v = Q / (pi*(od^2-id^2)/4).
		/// </summary>
		public static double Velocity(double aOD, double aID, double aFlowRate)
		{
			return aFlowRate / (Area.Disk(aOD / 1000) - Area.Disk(aID / 1000));
		}

		/// <summary>
		/// Flow rate giving the velocity, Q = v * pi*(od^2-id^2)/4.
		/// </summary>
		public static double FlowRate(double aOD, double aID, double aVelocity)
		{
			return aVelocity * (Area.Disk(aOD / 1000) - Area.Disk(aID / 1000));
		}
	}
}
