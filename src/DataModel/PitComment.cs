/*
 * A comment attached to a pit, stored in the Description attribute and linked through
 * PitComment_Pit. Find locates a pit's comment either by pit object, comparing link target IDs, or
 * by pit name.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using DataModel.Links;

namespace DataModel
{
  [RealisationOf("PitComment")]
  public class PitComment : DMObject
  {
		#region Constructor
		public PitComment(DMObjectList aList)
      : base(aList)
    {
    }
		#endregion

		#region Methods
		public string Comment { get { return GetAsString("Description"); } set { SetValue("Description", value); } }
    public Pit Pit { get { return GetLink("PitComment_Pit").Object as Pit; } set { GetLink("PitComment_Pit").Object = value; } }

    public static PitComment Find(DMObjectList aList, Pit aPit)
    {
      // A null pit returns null before any comment is looked at.
      if (aPit == null)
        return null;
      foreach (PitComment pc in aList)
        if (pc.GetLink(0).ObjectID == aPit.ID)
          return pc;
      return null;
    }
    public static PitComment Find(DMObjectList aList, string aPit)
    {
      foreach (PitComment pc in aList)
        if (pc.Pit.Name.Equals(aPit))
          return pc;
      return null;
    }
		#endregion
	}
}

namespace DataModel.Links
{
  [RealisationOf("PitComment_Pit")]
  public class PitComment_Pit : CustomPitLink
  {
    #region Constructor
    public PitComment_Pit(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }
    #endregion
  }
}
