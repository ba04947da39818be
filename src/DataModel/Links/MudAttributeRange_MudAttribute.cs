/*
 * Link from a mud attribute range to its mud attribute. When the link target changes, the range's
 * LowerBound and UpperBound are read back and re-stored through ConvertValue, using the domain of
 * the previously linked attribute.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.Links
{
  [RealisationOf("MudAttributeRange_MudAttribute")]
  public class MudAttributeRange_MudAttribute : DMLink
  {
    #region Constructor

    public MudAttributeRange_MudAttribute(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }

    #endregion

    #region Methods

    private MudAttributeRange MAR { get { return Owner as MudAttributeRange; } }
    private void ConvertValue(string aCode, MudAttribute MA)
    {
      object value = null;
      // The bound read with GetValue(aCode, true) is passed, with the old attribute's domain ID,
      // to UnitSystem.GetValueInUS. When there was no old attribute or it had no domain, the value
      // is written back exactly as read.
      if (MA != null && MA.Domain != null)
        value = UnitSystem.GetValueInUS(MAR.DataManager.UnitSystem, MA.Domain.ID, MAR.GetValue(aCode, true));
      else
        value = MAR.GetValue(aCode, true);
      MAR.SetValue(aCode, value);
    }
    protected override void OnLinkChanged(DMObject aOldValue)
    {
      ConvertValue("LowerBound", aOldValue as MudAttribute);
      ConvertValue("UpperBound", aOldValue as MudAttribute);
    }
    #endregion
  }
}
