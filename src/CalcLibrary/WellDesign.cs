using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CalcLibrary.WellDesign
{
	/// <summary>
	/// Kind of a well construction detail; stored as a byte (HoleSection.HSType, AnnularSection.HoleType).
	/// Certing is the riser.
	/// </summary>
	public enum WCDetailType : byte { OpenHole = 0, Casing = 1, Certing = 2, Cement = 3, Pipe = 4 }

	/// <summary>
	/// Hole section types compared with the stored byte.
	/// </summary>
	public static class HDSectionType
	{
		public const byte Casing = (byte)WCDetailType.Casing;
	}

	/// <summary>
	/// Annulus hole types compared with the stored byte: Conductor is the open hole below the last shoe, so
	/// the sections of any other type end at the shoe.
	/// </summary>
	public static class HoleTypes
	{
		public const byte Conductor = (byte)WCDetailType.OpenHole;
	}

	/// <summary>
	/// One interval of a well construction: depths in m, diameters in mm. An open-hole run keeps its diameter in
	/// OD (a solid cylinder); a hole interval keeps its bore in ID.
	/// </summary>
	public class WCDetail
	{
		public WCDetail(double aTop, double aBottom, double aOD, double aID, object aTag, WCDetailType aType)
		{
			Top = aTop;
			Bottom = aBottom;
			OD = aOD;
			ID = aID;
			Tag = aTag;
			DetailType = aType;
		}

		public double Top { get; private set; }
		public double Bottom { get; private set; }
		public double OD { get; private set; }
		public double ID { get; private set; }
		public object Tag { get; private set; }
		public WCDetailType DetailType { get; private set; }
	}

	/// <summary>
	/// Well construction built from bit runs, casing, riser and cement added in the order they happened.
	/// </summary>
	public class WellConstruction
	{
		public List<WCDetail> Details = new List<WCDetail>();
		List<WCDetail> intervals = new List<WCDetail>();

		/// <summary>
		/// Hole intervals made by FillIntervals, top down.
		/// </summary>
		public IEnumerable Intervals { get { return intervals; } }

		/// <summary>
		/// Open hole drilled with aDiameter.
		/// </summary>
		public void AddRun(double aTop, double aBottom, double aDiameter, object aTag)
		{
			Details.Add(new WCDetail(aTop, aBottom, aDiameter, 0, aTag, WCDetailType.OpenHole));
		}

		public void AddCasingSection(double aTop, double aBottom, double aOD, double aID, object aTag)
		{
			Details.Add(new WCDetail(aTop, aBottom, aOD, aID, aTag, WCDetailType.Casing));
		}

		public void AddRiser(double aTop, double aBottom, double aOD, double aID, object aTag)
		{
			Details.Add(new WCDetail(aTop, aBottom, aOD, aID, aTag, WCDetailType.Certing));
		}

		/// <summary>
		/// Cement fills open hole; behind casing it leaves the bore as it is.
		/// </summary>
		public void AddCement(double aTop, double aBottom, object aTag)
		{
			Details.Add(new WCDetail(aTop, aBottom, 0, 0, aTag, WCDetailType.Cement));
		}

		/// <summary>
		/// Merges the details into non-overlapping hole intervals. At each depth the details are applied in
		/// order: a run opens hole (cement drilled out, or the larger diameter), casing and riser line it
		/// (the innermost wins), cement fills open hole. Cemented or undrilled depths give no interval;
		/// neighbours of the same type and diameters are joined.
		/// </summary>
		public void FillIntervals()
		{
			intervals.Clear();
			foreach (double[] seg in Segments(Details))
			{
				WCDetail state = null;
				foreach (WCDetail d in Details)
				{
					if (d.Top > seg[0] || d.Bottom < seg[1])
						continue;
					bool lined = state != null && (state.DetailType == WCDetailType.Casing || state.DetailType == WCDetailType.Certing);
					switch (d.DetailType)
					{
						case WCDetailType.OpenHole:
							if (state == null || state.DetailType == WCDetailType.Cement || (state.DetailType == WCDetailType.OpenHole && d.OD > state.OD))
								state = d;
							break;
						case WCDetailType.Casing:
						case WCDetailType.Certing:
							if (!lined || d.ID < state.ID)
								state = d;
							break;
						case WCDetailType.Cement:
							if (!lined)
								state = d;
							break;
					}
				}
				if (state == null || state.DetailType == WCDetailType.Cement)
					continue;
				// An open-hole interval carries its bore in ID like the lined ones.
				double od = state.DetailType == WCDetailType.OpenHole ? 0 : state.OD, id = state.DetailType == WCDetailType.OpenHole ? state.OD : state.ID;
				WCDetail last = intervals.LastOrDefault();
				if (last != null && last.Bottom == seg[0] && last.DetailType == state.DetailType && last.OD == od && last.ID == id)
					intervals[intervals.Count - 1] = new WCDetail(last.Top, seg[1], last.OD, last.ID, last.Tag, last.DetailType);
				else
					intervals.Add(new WCDetail(seg[0], seg[1], od, id, state.Tag, state.DetailType));
			}
		}

		/// <summary>
		/// Annuli where pipe lies in hole: one per depth span between hole and pipe boundaries, with the hole
		/// diameter as OD, the pipe OD as ID and the hole's type.
		/// </summary>
		public static List<WCDetail> BuildAnnulars(ArrayList aHoleDetails, ArrayList aPipeDetails)
		{
			List<WCDetail> holes = aHoleDetails.Cast<WCDetail>().ToList(), pipes = aPipeDetails.Cast<WCDetail>().ToList();
			List<WCDetail> res = new List<WCDetail>();
			foreach (double[] seg in Segments(holes.Concat(pipes)))
			{
				WCDetail hole = holes.FirstOrDefault(d => d.Top <= seg[0] && d.Bottom >= seg[1]);
				WCDetail pipe = pipes.FirstOrDefault(d => d.Top <= seg[0] && d.Bottom >= seg[1]);
				if (hole != null && pipe != null)
					res.Add(new WCDetail(seg[0], seg[1], hole.ID, pipe.OD, pipe.Tag, hole.DetailType));
			}
			return res;
		}

		/// <summary>
		/// Depth spans between consecutive distinct tops and bottoms of the details.
		/// </summary>
		static IEnumerable<double[]> Segments(IEnumerable<WCDetail> aDetails)
		{
			double[] depths = aDetails.SelectMany(d => new[] { d.Top, d.Bottom }).Distinct().OrderBy(x => x).ToArray();
			for (int i = 0; i < depths.Length - 1; i++)
				yield return new[] { depths[i], depths[i + 1] };
		}
	}
}
