using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CalcLibrary.WellSurvey
{
	/// <summary>
	/// A survey station: measured depth (m), inclination and azimuth (degrees).
	/// </summary>
	public interface ISurvey
	{
		double Depth { get; }
		double Angle { get; set; }
		double Azimuth { get; set; }
	}

	public class Survey : ISurvey
	{
		public double Depth { get; set; }
		public double Angle { get; set; }
		public double Azimuth { get; set; }
	}

	/// <summary>
	/// Minimum curvature method over a list of ISurvey stations, taken in order of depth. Above the first
	/// and below the last station the hole is held straight at that station's direction.
	/// </summary>
	public static class Calculator
	{
		/// <summary>
		/// Fills aPoint's Angle and Azimuth at its Depth from the stations of aSurveys: on the circular arc
		/// between the two stations around it the direction is t = (sin((1-f)b)*t1 + sin(f*b)*t2)/sin(b).
		/// </summary>
		public static void CalcIntermediatePoint(IEnumerable aSurveys, Survey aPoint)
		{
			List<ISurvey> list = Sort(aSurveys);
			if (list.Count == 0)
				return;
			int i = list.FindLastIndex(s => s.Depth <= aPoint.Depth);
			if (i < 0 || i == list.Count - 1)
			{
				ISurvey s = list[i < 0 ? 0 : i];
				aPoint.Angle = s.Angle;
				aPoint.Azimuth = s.Azimuth;
				return;
			}
			double[] t1 = Direction(list[i]), t2 = Direction(list[i + 1]);
			double f = (aPoint.Depth - list[i].Depth) / (list[i + 1].Depth - list[i].Depth);
			double b = Dogleg(t1, t2);
			double w1 = b < 1e-9 ? 1 - f : Math.Sin((1 - f) * b) / Math.Sin(b);
			double w2 = b < 1e-9 ? f : Math.Sin(f * b) / Math.Sin(b);
			double n = w1 * t1[0] + w2 * t2[0], e = w1 * t1[1] + w2 * t2[1], v = w1 * t1[2] + w2 * t2[2];
			aPoint.Angle = Math.Atan2(Math.Sqrt(n * n + e * e), v) * 180 / Math.PI;
			aPoint.Azimuth = n == 0 && e == 0 ? list[i].Azimuth : (Math.Atan2(e, n) * 180 / Math.PI + 360) % 360;
		}

		/// <summary>
		/// True vertical depth gained between aFromMD and aFromMD + aLength (m). Without stations the hole is vertical.
		/// </summary>
		public static double VerticalDisplacement(IEnumerable aSurveys, double aFromMD, double aLength)
		{
			List<ISurvey> list = Sort(aSurveys);
			if (list.Count == 0)
				return aLength;
			return TVD(list, aFromMD + aLength) - TVD(list, aFromMD);
		}

		/// <summary>
		/// TVD at aMD relative to the first station; between stations dTVD = dMD/2*(cos I1 + cos I2)*RF,
		/// ratio factor RF = 2/b*tan(b/2).
		/// </summary>
		static double TVD(List<ISurvey> aList, double aMD)
		{
			ISurvey first = aList[0], last = aList[aList.Count - 1];
			if (aMD <= first.Depth)
				return (aMD - first.Depth) * Math.Cos(first.Angle * Math.PI / 180);
			double res = 0;
			for (int i = 0; i < aList.Count - 1 && aList[i].Depth < aMD; i++)
			{
				ISurvey s1 = aList[i], s2 = aList[i + 1];
				if (aMD < s2.Depth)
				{
					Survey p = new Survey() { Depth = aMD };
					CalcIntermediatePoint(aList, p);
					s2 = p;
				}
				double b = Dogleg(Direction(s1), Direction(s2));
				double rf = b < 1e-9 ? 1 : 2 / b * Math.Tan(b / 2);
				res += (s2.Depth - s1.Depth) / 2 * (Math.Cos(s1.Angle * Math.PI / 180) + Math.Cos(s2.Angle * Math.PI / 180)) * rf;
			}
			if (aMD > last.Depth)
				res += (aMD - last.Depth) * Math.Cos(last.Angle * Math.PI / 180);
			return res;
		}

		static List<ISurvey> Sort(IEnumerable aSurveys)
		{
			return aSurveys.OfType<ISurvey>().OrderBy(s => s.Depth).ToList();
		}

		/// <summary>
		/// Unit direction vector (north, east, down) of a station.
		/// </summary>
		static double[] Direction(ISurvey aSurvey)
		{
			double i = aSurvey.Angle * Math.PI / 180, a = aSurvey.Azimuth * Math.PI / 180;
			return new double[] { Math.Sin(i) * Math.Cos(a), Math.Sin(i) * Math.Sin(a), Math.Cos(i) };
		}

		/// <summary>
		/// Dogleg angle between two unit directions, radians.
		/// </summary>
		static double Dogleg(double[] aT1, double[] aT2)
		{
			double c = aT1[0] * aT2[0] + aT1[1] * aT2[1] + aT1[2] * aT2[2];
			return Math.Acos(Math.Max(-1, Math.Min(1, c)));
		}
	}
}
