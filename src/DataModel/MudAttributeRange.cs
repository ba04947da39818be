/*
 * Data object for the allowed range of one mud attribute. LowerBound and UpperBound are optional
 * doubles whose domain, and therefore whose units, comes from the linked MudAttribute. Static Find
 * overloads locate the range for an attribute by object, by ID or by name. Check tests a value
 * against the bounds, and GetRepresentation phrases the bounds as text.
 */
using System;

using Kernel;
using Kernel.Data;
using Kernel.Description;
using Domain = Kernel.Description.Domain;

namespace DataModel
{
  [RealisationOf("MudAttributeRange")]
  public class MudAttributeRange : DMObjectEx
  {
    #region Constructor

    public MudAttributeRange(DMObjectList aList) : base(aList) { }

    #endregion



    /// <summary>
    /// A null bound means that side is open, which is how Check, GetRepresentation and the
    /// upper-not-below-lower rule treat it.
    /// </summary>
    public double? sLowerBound { get { return GetDouble("LowerBound", true); } set { SetValue("LowerBound", value, true); } }
    public double? sUpperBound { get { return GetDouble("UpperBound", true); } set { SetValue("UpperBound", value, true); } }
    public MudAttribute MudAttribute { get { return MudAttributeLink.Object as MudAttribute; } set { MudAttributeLink.Object = value; } }
    public DMLink MudAttributeLink { get { return GetLink("MudAttributeRange_MudAttribute"); } }
    public override Domain GetDomain(Kernel.Description.Attribute aAttr)
    {
      // Both bounds take the linked attribute's domain, so they have no domain until a mud
      // attribute that has one is linked.
      if (((CustomDescription)aAttr).Code.Equals("LowerBound") || ((CustomDescription)aAttr).Code.Equals("UpperBound"))
      {
        if (MudAttribute == null || MudAttribute.Domain == null)
          return null;
        return MudAttribute.Domain._Domain;
      }
      return base.GetDomain(aAttr);
    }
    public override string ToString()
    {
      // Falls back to the descriptor's name when no attribute is linked; rule messages format the
      // range through this method.
      if (MudAttribute == null)
        return ((CustomDescription)Descriptor).Name;
      else
        return MudAttribute.Name;
    }
    #region Methods

    public static MudAttributeRange Find(DMObjectList aList, MudAttribute aAttribute)
    {
      if (aAttribute != null)
        foreach (MudAttributeRange mar in aList)
          if (mar.GetLink(0).ObjectID == aAttribute.ID)
            return mar;
      return null;

    
		}
		public static MudAttributeRange Find(DMObjectList aList, long aAttribute)
		{
			foreach (MudAttributeRange mar in aList)
				if (mar.GetLink(0).ObjectID == aAttribute)
					return mar;
			return null;


		}
		public static MudAttributeRange Find(DMObjectList aList, string aMudAttrName)
    {
      foreach (MudAttributeRange mar in aList)
        if (mar.GetLink(0).Object != null && Equals(mar.GetLink(0).Object.GetValue("Name"), aMudAttrName))
          return mar;
      return null;
    }

    public bool Check(object aValue)
    {
      if (aValue == null)
        return true;
      // Both ends are inclusive: with bounds 5 and 10, the values 5 and 10 pass and 10.1 fails.
      // aValue must unbox as a double.
      return (sLowerBound == null || (double)aValue >= sLowerBound.Value) && (sUpperBound == null || (double)aValue <= sUpperBound.Value);
    }

    /// <summary>
    /// The range as text in the current units, e.g. "between 5 and 10".
    /// </summary>
    public string GetRepresentation()
    {
      if (sLowerBound != null && sUpperBound != null)
        return string.Format("between {0} and {1}", GetAsString("LowerBound"), GetAsString("UpperBound"));
      if (sLowerBound != null)
        return string.Format("not less than {0}", GetAsString("LowerBound"));
      if (sUpperBound != null)
        return string.Format("not greater than {0}", GetAsString("UpperBound"));
      return "any value";
    }
    #endregion
  }
}
