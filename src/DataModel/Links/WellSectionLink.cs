/*
 * Calculated links owned by a well section. The base class resolves the owning WellSection and its
 * AWD. The first- and last-bit-run links scan the AWD's rig activities for bit runs in that
 * section. The design-section link matches the section to a design section in the AWD's program
 * data.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.Links
{
  public class WellSectionLink : DMCalcLink
  {
    #region Properties

    protected AWD AWD { get { if (WellSection == null) return null; else return WellSection.AWD; } }
    protected WellSection WellSection { get { return Owner as WellSection; } }

    #endregion

    #region Constructor

    public WellSectionLink(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }

    #endregion
  }

  [RealisationOf("WellSection_FirstBitRun")]
  public class WellSection_FirstBitRun : WellSectionLink
  {
    #region Methods

    protected override DMObject DoGetObject()
    {
      // Returns the bit run of the first matching activity in RigActivities order, or null when
      // the section has no AWD or no bit run.
      if (AWD != null)
        foreach (RigActivity ra in AWD.RigActivities)
          if (ra.IsBitRun && ra.WellSection == WellSection)
            return ra.BitRun;
      return null;
    }
    #endregion
    #region Constructor
    public WellSection_FirstBitRun(DMObject aOwner, RelationShip aDescriptor)
      : base(aOwner, aDescriptor)
    {
    }
    #endregion
  }
  [RealisationOf("WellSection_LastBitRun")]
  public class WellSection_LastBitRun : WellSectionLink
  {
    #region Methods

    protected override DMObject DoGetObject()
    {
      BitRun result = null;
      // Same scan as the first-bit-run link but without stopping early, so the last match in list
      // order wins.
      if (AWD != null)
        foreach (RigActivity ra in AWD.RigActivities)
          if (ra.IsBitRun && ra.WellSection == WellSection)
            result = ra.BitRun;
      return result;
    }
    #endregion
    #region Constructor
    public WellSection_LastBitRun(DMObject aOwner, RelationShip aDescriptor)
      : base(aOwner, aDescriptor)
    {
    }
    #endregion
  }

  [RealisationOf("WS_DesignSection")]
  public class WS_DesignSection : WellSectionLink
  {
    #region Constructor

    public WS_DesignSection(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }

    #endregion

    #region Methods

    protected override DMObject GetObject()
    {
      // An original section (no parent) maps to the first design section. A branched section is
      // matched to the design section whose Name is equal, and gets null if none matches.
      WellDraft WD = AWD.ProgramData;
      if (WD == null)
        return null;
      else if (WellSection.ParentWellSection == null)
        return WD.WellSections.First;
      else
        foreach (DesignWellSection ws in WD.WellSections)
          if (ws.Name.Equals(WellSection.Name))
            return ws;
      return null;
    }

    #endregion
  }
}
