/*
 * Models one lithology and stratigraphy interval in a depth-ordered list under a well section.
 * Each interval's top is taken from the previous interval's bottom, and the first starts at the
 * owner's top. TVD values are converted from MD through the owner when it is deviated. Rock, age,
 * formation and member are held as links. Static helpers copy clipped intervals between lists and
 * merge runs of the same rock.
 */
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using System;

namespace DataModel
{
	[RealisationOf("LithologyStratigraphy")]
	public class LithologyStratigraphy : DMObject, IDepthInterval
	{
        /// <summary>
        /// Tops are chained, not stored. The first item uses the owner's Top (0 if the owner is not
        /// a depth interval), and later items use the previous item's stored bottom. Reordering or
        /// deleting items therefore shifts the tops.
        /// </summary>
        public object GetTopMD()
        {
            if (Index == 0)
            {
                return IDepthIntervalOwner != null ? IDepthIntervalOwner.Top : 0;
            }
            else
            {
                return (List[Index - 1] as LithologyStratigraphy).sBottomMD;
            }
        }

        /// <summary>
        /// Without a deviated owner, TVD equals MD.
        /// </summary>
        public object GetTopTVD()
        {
            return IDeviatedOwner != null ? IDeviatedOwner.GetTVD(sTopMD) : sTopMD;
        }

        public object GetBottomTVD()
        {
            return IDeviatedOwner != null ? IDeviatedOwner.GetTVD(sBottomMD) : sBottomMD;
        }

		public Rock Rock
		{
			get { return GetLink("LithologyStratigraphy_Rock").Object as Rock; }
			set { GetLink("LithologyStratigraphy_Rock").Object = value; }
		}

		public RockAge RockAge
		{
			get { return GetLink("LithologyStratigraphy_RockAge").Object as RockAge; }
			set { GetLink("LithologyStratigraphy_RockAge").Object = value; }
		}

		public Formation Formation
		{
			get { return GetLink("LithologyStratigraphy_Formation").Object as Formation; }
			set { GetLink("LithologyStratigraphy_Formation").Object = value; }
		}

		public FormationMember FormationMember
		{
			get{ return GetLink("LithologyStratigraphy_FormationMember").Object as FormationMember;}
			set{GetLink("LithologyStratigraphy_FormationMember").Object = value;}
		}

        /// <summary>
        /// No setter: the top depends on the list position, as GetTopMD shows.
        /// </summary>
        public double TopMD
        {
            get { return GetDouble("TopMD", false).Value; }
        }

        public double TopTVD
        {
            get { return GetDouble("TopTVD", false).Value; }
        }

        public double BottomMD
        {
            get { return GetDouble("BottomMD", false).Value; }
            set { SetValue("BottomMD", value); }
        }

        public double BottomTVD
        {
            get { return GetDouble("BottomTVD", false).Value; }
        }

        public double sTopMD
        {
            get { return GetDouble("TopMD", true).Value; }
        }

        public double sTopTVD
        {
            get { return GetDouble("TopTVD", true).Value; }
        }

        public double sBottomMD
        {
            get { return GetDouble("BottomMD", true).Value; }
            set { SetValue("BottomMD", value, true); }
        }

        public double sBottomTVD
        {
            get { return GetDouble("BottomTVD", true).Value; }
        }

        /// <summary>
        /// The source intervals are read in the source list's order. Each one ending below the
        /// target list's last bottom (0 when the list is empty) and starting above aBottom is
        /// copied, with its bottom clipped to aBottom. Example: last bottom 100, aBottom 300,
        /// sources 0–150, 150–250 and 250–400. All three are copied, and the last ends at 300. The
        /// first copy's top then chains from 100.
        /// </summary>
        public static void AddToList(DMObjectList aList, double aBottom, DMObjectList aDataSource )
        {
            double lastBottomMD = (aList.Last != null) ? (aList.Last as LithologyStratigraphy).sBottomMD : 0.0;
            foreach (LithologyStratigraphy Interval in aDataSource)
            {
                if (Interval.sBottomMD > lastBottomMD && Interval.sTopMD < aBottom)
                {
                    LithologyStratigraphy FormationInterval2 = aList.New() as LithologyStratigraphy;
                    Interval.CopyTo(FormationInterval2,false);
                    // Set after CopyTo so that the clipped bottom is the final value.
                    FormationInterval2.sBottomMD = Math.Min(aBottom, Interval.sBottomMD);
                }
            }
        }

        /// <summary>
        /// The first interval's bottom is placed on the next grid value of step 50 above its top.
        /// Later intervals start as a copy of the previous one.
        /// </summary>
        protected override void InternalFillNew()
        {
            if (Index == 0)
            {
                double step = 50;
                BottomMD = Calculator.GetNextGridValue(TopMD, step);
            }
            else
            {
                (List[Index - 1]).CopyTo(this,false);
            }
        }

        /// <summary>
        /// Moves the copied bottom to the next grid value of step 50, which gives the new interval
        /// a depth range of its own instead of the source's bottom.
        /// </summary>
        protected override void CopyComplite(DMObject aSource)
        {
            double step = 50;
            BottomMD = Calculator.GetNextGridValue(BottomMD, step);
        }

        /// <summary>
        /// The interface reports the values read with the true flag, as the s-prefixed properties
        /// do.
        /// </summary>
        double IDepthInterval.Top
        {
            get { return sTopMD; }
        }

        double? IDepthInterval.Bottom
        {
            get { return sBottomMD; }
        }

        public IDepthInterval ParentDepthInterval
        {
            get { return Owner as IDepthInterval; }
        }

        /// <summary>
        /// The well comes from a WellSection or DesignWellSection owner and is null for any other
        /// owner. The formation link rules depend on it.
        /// </summary>
        public Well Well
        {
            get
            {
                if(Owner is WellSection)
                    return (Owner as WellSection).Well;
                if(Owner is DesignWellSection)
                    return (Owner as DesignWellSection).Well;
                return null;
            }
        }

        public IDeviated IDeviatedOwner
        {
            get
            {
                return Owner as IDeviated;
            }
        }

        public IDepthInterval IDepthIntervalOwner
        {
            get
            {
                return Owner as IDepthInterval;
            }
        }

		public LithologyStratigraphy(DMObjectList aList)
			: base(aList)
		{
		}

        /// <summary>
        /// Merges neighbouring intervals with the same Rock into one span. A new entry starts only
        /// when the rock changes, and the running bottom is extended. Example: A 0–50, A 50–100, B
        /// 100–150 gives A 0–100 and B 100–150. The same rock separated by another gives two
        /// entries. aSource selects the read flag.
        /// </summary>
        public static List<LSUnion> GetRockUnion(DMObjectList aList, bool aSource)
        {
            List<LSUnion> list = new List<LSUnion>();
            foreach (LithologyStratigraphy LSItem in aList)
            {
                if (list.Count == 0 || list[list.Count - 1].Object != LSItem.Rock)
                {
                    LSUnion LSU = new LSUnion();
                    list.Add(LSU);
                    LSU.Top = (LSItem.GetDouble("TopMD", aSource)).Value;
                    LSU.Object = LSItem.Rock;
                }
                list[list.Count - 1].Bottom = (LSItem.GetDouble("BottomMD", aSource)).Value;
            }
            return list;
        }

	}

    /// <summary>
    /// A plain span of the merged run, with its top, bottom and linked object.
    /// </summary>
    public class LSUnion
    {
        public double Top;
        public double Bottom;
        public DMObject Object;
    }
}
