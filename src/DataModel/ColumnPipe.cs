/*
 * Base for a pipe column built from pipe sections. It derives the column's largest outer diameter
 * and its length from the sections, while subclasses supply the section list, a length limit and
 * which pipes are allowed. SettingPipe is a column owned by a run-casing object. It is limited by
 * the casing string's top measured depth and accepts only drill pipes.
 */
using System;
using System.Windows.Forms;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Kernel.Script;

namespace DataModel
{
  public abstract class ColumnPipe : DMObjectEx, IColumnPipe 
  {
    public ColumnPipe(DMObjectList aList) : base(aList) {}

    public abstract DMObjectList PipesSections {get;}

    #region Calculation

    /// <summary>
    /// Takes the largest outer diameter among sections that have a pipe. Sections without a pipe
    /// are skipped, and a column with no pipes yields 0.
    /// </summary>
    public object GetMaxOD()
    {
      double? dMax = null;
      foreach (PipesSection pipeSection in PipesSections)
        if (pipeSection.Pipe != null)
          if (dMax == null)
            dMax = pipeSection.Pipe.sODm;
          else
            if (dMax.Value < pipeSection.Pipe.sODm)
              dMax = pipeSection.Pipe.sODm;
      return dMax == null ? 0.0 : dMax.Value;
    }

    /// <summary>
    /// Only sections flagged as used in the column count toward its length.
    /// </summary>
    public object GetLength()
    {
      double res = 0.0;
      foreach (PipesSection pipesSection in PipesSections)
        if (pipesSection.IsUsedInColumn)
          res += pipesSection.sLength;
      return res;
    }

    public abstract bool CanBeUsedPipeInColumn(Pipe pipe);

    public abstract double? sMaxColumnLength {get;}

    public abstract bool IsFirstSectionPipeCalculated { get;}

    #endregion Calculation

    #region Attributes

    public double? Length
    {
      get { return GetDouble("Length", false); }
    }

    public double sLength
    {
      get { return GetDouble("Length", true).Value; }
    }

    /// <summary>
    /// Sums every section except the one at index 0, whatever its IsUsedInColumn flag.
    /// </summary>
    public double sColumnLengthForCalcFirstSection
    {
      get
      {
        double res = 0.0;
        foreach (PipesSection ps in PipesSections)
          if (ps.Index > 0)
            res += ps.sLength;
        return res;
      }
    }

    #endregion Attributes

    public override string ToString()
    {
      return Descriptor.Name;
    }
  }

  #region Реализация типов для всех вариантов

  [RealisationOf("SettingPipe")]
  public class SettingPipe : ColumnPipe
  {
    public SettingPipe(DMObjectList aList) : base(aList) {}

    public RunCasing RunCasing
    {
      get { return Owner as RunCasing; }
    }

    public RigActivity RigActivity
    {
      // Each step of the owner chain yields null at the first missing link rather than throwing.
      get { return RunCasing == null ? null : RunCasing.RigActivity; }
    }

    public WellSection WellSection
    {
      get { return RigActivity == null ? null : RigActivity.WellSection; }
    }

    public CasingString CasingString
    {
      get { return RunCasing == null ? null : RunCasing.CasingString; }
    }

    public DMObjectList PipeSections
    {
      get { return Childs("SettingPipe_PipesSections"); }
    }

    public double MaxOD
    {
      get { return GetDouble("MaxOD", true).Value; }
    }

    /// <summary>
    /// This non-nullable Length hides the base's nullable Length and reads the same attribute the
    /// way the base sLength does.
    /// </summary>
    public double Length
    {
      get { return GetDouble("Length", true).Value; }
    }

    public override double? sMaxColumnLength
    {
      // Requires a casing string to be present; the limit is that string's top measured depth.
      get { return CasingString.sMDTop; }
    }

    public override DMObjectList PipesSections
    {
      get { return Childs("SettingPipe_PipesSections"); }
    }

    public override bool IsFirstSectionPipeCalculated
    {
      get { return true; }
    }

    public override bool CanBeUsedPipeInColumn(Pipe pipe)
    {
      // Null pipes are rejected, and so are pipes that are not drill pipes.
      return pipe != null && pipe.IsDrillPipe;
    }
  }
  #endregion
}
