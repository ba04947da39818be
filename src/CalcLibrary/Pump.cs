using System;

namespace CalcLibrary
{
	public enum PumpType { Duplex, Triplex }

	public enum PumpAction { SingleAction, DoubleAction }

	/// <summary>
	/// Reciprocating mud pump output.
	/// </summary>
	public static class Pump
	{
		/// <summary>
		/// Flow rate = volume per stroke * strokes per minute (m3/min from m3 and spm).
		/// </summary>
		public static double PumpOutPut(double aVolumePerStroke, double aStrokeRate)
		{
			return aVolumePerStroke * aStrokeRate;
		}

		/// <summary>
		/// Volume per stroke (m3 from m): cylinders * pi/4 * S * d^2 single acting, or (2*d^2 - rod^2) double acting,
		/// times the volumetric efficiency in percent.
		/// </summary>
		public static double VolumePerStroke(double aLiner, double aStroke, double aRod, PumpType aType, PumpAction aAction, double aEfficiency)
		{
			int cylinders = aType == PumpType.Duplex ? 2 : 3;
			double d2 = aAction == PumpAction.SingleAction ? aLiner * aLiner : 2 * aLiner * aLiner - aRod * aRod;
			return cylinders * Math.PI / 4 * d2 * aStroke * aEfficiency / 100;
		}
	}
}
