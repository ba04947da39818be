/*
 * Holds one depth point of a pressure profile owned by a DWD object. Pressure comes from
 * equivalent density, true vertical depth and an air gap, and gradient is pressure divided by
 * depth. Static helpers interpolate density, pressure and gradient between points in a list
 * ordered by increasing depth. A new point copies the one before it.
 */
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Script;

namespace DataModel
{
  /// <summary>
  /// Отображение "давление-градиент"
  /// </summary>
  [RealisationOf("PressureGradient")]
  public class PressureGradient : DMObject
  {
    public PressureGradient(DMObjectList aList) : base(aList) {}

    #region Calculation

    public object GetPressure()
    {
      // The air gap applies only when the rig's first section is a riser, and equals sRKB minus
      // sWaterDepth (e.g. 80 - 60 = 20).
      double dAirGap = Rig != null && Rig.IsFirstSectionRiser ? Rig.sRKB - Rig.sWaterDepth : 0;
      return CalcPressure(sEqDensity, sTVD, dAirGap);
    }

    public object GetGradient()
    {
      // With double arithmetic, a zero depth gives infinity or NaN here instead of an exception.
      return CalcGradient(sPressure, sTVD);
    }

    #endregion Calculation

    #region Attributes

    public DWD DWD
    {
      get { return Owner as DWD; }
    }

    public Rig Rig
    {
      get { return DWD == null ? null : DWD.Rig; }
    }

    public Well Well
    {
      get { return DWD == null ? null : DWD.Well; }
    }

    public double TVD
    {
      get { return GetDouble("TVD", false).Value; }
      set { SetValue("TVD", value, false); }
    }

    public double sTVD
    {
      get { return GetDouble("TVD", true).Value; }
      set { SetValue("TVD", value, true); }
    }

    public double sPressure
    {
      get { return GetDouble("Pressure", true).Value; }
    }

    public double sGradient
    {
      get { return GetDouble("Gradient", true).Value; }
    }

    public double sEqDensity
    {
      get { return GetDouble("EqDensity", true).Value; }
      set { SetValue("EqDensity", value, true); }
    }

    #endregion Attributes

    /// <summary>
    /// Finds the first point at or deeper than aTVD. If that point is first in the list or shares
    /// its depth with the one before, its density is returned; otherwise the two are interpolated
    /// linearly. For example, 1.2 at 1000 and 1.4 at 2000 give 1.3 at 1500. A depth below every
    /// point gives null.
    /// </summary>
    public static double? EMW(DMObjectList aList, double aTVD)
    {
      PressureGradient prev = null;
      foreach(PressureGradient pg in aList.GetList())
        if (aTVD <= pg.sTVD)
          if (prev == null)
            return pg.sEqDensity;
          else
            if (prev.sTVD == pg.sTVD)
              return pg.sEqDensity;
            else
              return (pg.sEqDensity  * (aTVD      - prev.sTVD)
                    + prev.sEqDensity* (pg.sTVD   - aTVD     ))
                    / (pg.sTVD - prev.sTVD);
        else
          prev = pg;
      return null;
    }

    /// <summary>
    /// Uses the same search as EMW. Between points, the gradient comes from the interpolated
    /// pressure rather than from interpolating the stored gradients.
    /// </summary>
    public static double? Gradient(DMObjectList aList, double aTVD)
    {
      PressureGradient prev = null;
      double? p;
      foreach(PressureGradient pg in aList.GetList())
        if (aTVD <= pg.sTVD)
          if (prev == null)
            return pg.sGradient;
          else
            if (prev.sTVD == pg.sTVD)
              return pg.sGradient;
            else
            {
              p = Pressure(aList, aTVD);
              return p == null ? (double?)null : CalcGradient(p.Value, aTVD);
            }
        else
          prev = pg;
      return null;
    }

    /// <summary>
    /// Between points, pressure is rebuilt from the interpolated density, using the air gap of the
    /// rig reached through the deeper point.
    /// </summary>
    public static double? Pressure(DMObjectList aList, double aTVD)
    {
      PressureGradient prev = null;
      double dAirGap;
      double? emw;
      foreach(PressureGradient pg in aList.GetList())
        if (aTVD <= pg.sTVD)
          if (prev == null)
            return pg.sPressure;
          else
            if (prev.sTVD == pg.sTVD)
              return pg.sPressure;
            else
            {
              dAirGap = pg.Rig != null && pg.Rig.IsFirstSectionRiser ? pg.Rig.sRKB - pg.Rig.sWaterDepth : 0;
              emw = EMW(aList, aTVD);
              return emw == null ? (double?)null : CalcPressure(emw.Value, aTVD, dAirGap);
            }
        else
          prev = pg;
      return null;
    }

    private static double CalcGradient(double aPressure, double aTVD)
    {
      return aPressure / aTVD;
    }

    private static double CalcPressure(double aEMW, double aTVD, double aAirGap)
    {
      // For example, density 1.3, depth 1500 and gap 20 give 1.3 * 9.8 * 1480 / 1000 = 18.8552.
      return aEMW * 9.8 * (aTVD - aAirGap) / 1000;
    }

    #region Implementation

    protected override void InternalFillNew()
    {
      // The first point starts at the rig's RKB depth, or at 0 without a rig; every later point
      // copies the point before it.
      if (Index == 0)
        sTVD = Rig != null ? Rig.sRKB : 0;
      else
        List[Index - 1].CopyTo(this, false);
    }
    
    protected override void CopyComplite(DMObject aSource)
    {
      // The copied depth goes through GetNextGridValue with a step of 50, using the unflagged TVD
      // accessor.
      double gs = 50;
      TVD = Kernel.Calculator.GetNextGridValue(TVD, gs);
    }

    #endregion Implementation
  }
  
}
