/*
 * Models a circulation system of pits, together with a bit run. CirculationSystem totals the
 * volume held by its active system and its reserve pits. It also spreads the active system's
 * volume, products and cost over the active pits: pump-in pits are filled first from what the well
 * leaves, and the rest is shared among the other active pits by capacity. BitRun builds a display
 * name from its bit and the dates of the rig activity that owns it.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
  [RealisationOf("CirculationSystem")]
  public class CirculationSystem: DMObject
  {
    public CirculationSystem(DMObjectList aList) : base(aList){}

    #region Attributes

    public double sWellVolume
    {
      get { return GetDouble("WellVolume", true).Value; }
      set { SetValue("WellVolume", value, true); }
    }

    public double sTotalCirculationVolume
    {
      get { return GetDouble("TotalCirculationVolume", true).Value; }
    }

    public Pit ActiveSytem
    {
      get { return Childs("CirculationSystem_Active").First as Pit; }
    }

    public DMObjectList Pits
    {
      get { return Childs("CirculationSystem_Pits"); }
    }

    public DMObjectList UnholdedProducts
    {
      get { return Childs("CirculationSystem_UnholdedProducts"); }
    }

    public VolumeAccounting UnholdVolumes
    {
      get { return Childs("CirculationSystem_UnholdVolumes").First as VolumeAccounting; }
    }

    #endregion Attributes

    #region Calculation

    /// <summary>
    /// Adds the volume of each pit in reserve status to the active system's volume; pits in any
    /// other status add nothing.
    /// </summary>
    public object GetTotalCirculationVolume()
    {
      double res = 0;
      res += ActiveSytem.sVolume;
      foreach (Pit pit in Pits)
        if (pit.PitStatus.ID == PitStatus.Reserve)
          res += pit.sVolume;
      return res;
    }

    /// <summary>
    /// Распределяет объёмы по активным ёмкостям
    /// </summary>
    public void RecalculateActiveTanksLevel()
    {
      double sumActiveTanksCapacity = 0;
      double sumWaitForActiveTanksCapacity = 0;
      // The capacity of active pump-in pits is totalled apart from the capacity of the other
      // active pits, so the two groups can be filled separately.
      foreach (Pit pit in Pits)
        if (pit.PitStatus.ID == PitStatus.Active)
          if (pit.PitTypeLink.ObjectID == 8000) // Pump In
            sumWaitForActiveTanksCapacity += pit.sCapacity;
          else
            sumActiveTanksCapacity += pit.sCapacity;
      double vac = ActiveSytem.sVolume; // Volume Active Circulation
      // Volume left for ordinary active pits after the well and full pump-in pits. For example,
      // 100 active, 30 in the well and 20 of pump-in capacity give 50; a negative result is
      // clamped to 0.
      double vff = vac - sWellVolume - sumWaitForActiveTanksCapacity; // Volume For Fill Active Tanks
      if (vff < 0) vff = 0;
      // Pump-in pits share what the well leaves, capped at their total capacity; with the numbers
      // above, 70 is capped to 20.
      double vfw = vac - sWellVolume;  // Volume for Wait Tanks
      if (vfw > sumWaitForActiveTanksCapacity) vfw = sumWaitForActiveTanksCapacity;
      double f;  // Коэффициент наполнения
      ProductContent am;
      foreach (Pit pit in Pits)
        if (pit.PitStatus.ID == PitStatus.Active)
        {
          // Each active pit's product list is rebuilt from scratch on every call.
          pit.Products.Clear();
          // f is the share of the active system this pit receives. A pump-in pit takes the
          // remaining vfw up to its own capacity. Any other pit takes vff in proportion to its
          // capacity, e.g. 50/100*40/80 = 0.25.
          f = pit.PitTypeLink.ObjectID == 8000
              ? (vfw > pit.sCapacity ? pit.sCapacity : (vfw > 0 ? vfw : 0)) / vac
              : vff / vac * pit.sCapacity / sumActiveTanksCapacity;
          // With no active volume, nothing is distributed; this overrides whatever the divisions
          // by zero produced.
          if (vac == 0) f = 0;
          if (f > 0)
            foreach (ProductContent acm in ActiveSytem.Products)
            {
              am = pit.Products.New() as ProductContent;
              am.Product = acm.Product;
              am.sVolume = acm.sVolume * f;
            }
          // Later pump-in pits get only what this one did not take, so their order in Pits decides
          // which are filled first.
          if (pit.PitTypeLink.ObjectID == 8000) // Pump In
            vfw-=pit.Capacity;
          // Cost is split in the same proportion as volume, and it is assigned even when f is 0.
          pit.Cost = ActiveSytem.Cost * f;
        }
    }

    #endregion Calculation
  }

  [RealisationOf("BitRun")]
  public class BitRun : DMObject
  {
    public BitRun(DMObjectList aList) : base(aList){}

    #region Attributes

    public Bit Bit
    {
      get { return Childs("BitRun_Bit").First as Bit; }
    }

    public string Name
    {
      get { return GetAsString("Name"); }
    }

    #endregion Attributes

    #region Calculation

    /// <summary>
    /// Shows "..." for a blank bit number or a missing end date. The call needs both Bit and the
    /// owning RigActivity to be present.
    /// </summary>
    public object GetName()
    {
      string st = RigActivity.StartDate.ToString();
      string no = Bit.BitNo.Trim().Length > 0 ? Bit.BitNo : "...";
      string fn = RigActivity.EndDate != null ? RigActivity.EndDate.Value.ToString() : "...";
      return string.Format("Bit run [{0}] ({1} - {2})", no, st, fn);
    }

    #endregion Calculation

    public RigActivity RigActivity
    {
      get { return (Owner as RigActivity); }
    }

    public DrillString DrillString
    {
      get { return Childs("BitRun_DrillString").First as DrillString; }
    }
  }
}
