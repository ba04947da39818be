/*
 * Design well section: one section of a planned well, either the original hole or a sidetrack that
 * hangs off a parent section. The section's depths are read from attributes, and TVD comes from
 * the parent's TVD plus this section's deviation survey below its own top. P10, P50 and P90 cost
 * values are summed over the design intervals that point at this section. The well construction
 * object is rebuilt whenever the data manager's modification counter moves. Lithology, branch
 * points and import matching all walk the parent chain upward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;

using Kernel;
using Kernel.Data;
using Kernel.Description;
using CalcLibrary;
using CalcLibrary.WellSurvey;
using System.Windows.Forms;
using Kernel.Data.Exchange;

namespace DataModel
{
    /// <summary>
    /// One casing row per qualifying design interval, built by GetCasingDesign; PipesSections holds
    /// the text form of each pipe section.
    /// </summary>
    public class CasingDesignItem
    {
        public double? TopMD;
        public double BottomMD;
        public double HoleSize;
        public List<string> PipesSections;
    }

    //********************************************************
    [RealisationOf("DesignWellSection")]
    public class DesignWellSection : DMObjectEx, IDepthInterval, IDeviated, ICustomMatching
    {
        /// <summary>
        /// Each of the three CalcVal fields is bound to its Calc method in the constructor, and the
        /// matching Get method reads its value through it.
        /// </summary>
        CalcVal cvP10;
        
        object CalcP10()
        {
            return GetCost("P10");
        }

        public object GetP10()
        {
            return cvP10.GetCalcValue();
        }

        CalcVal cvP50;
        
        object CalcP50()
        {
            return GetCost("P50");
        }

        public object GetP50()
        {
            return cvP50.GetCalcValue();
        }

        CalcVal cvP90;
        
        object CalcP90()
        {
            return GetCost("P90");
        }

        public object GetP90()
        {
            return cvP90.GetCalcValue();
        }

        /// <summary>
        /// Adds the named cost over every interval of the draft belonging to this section; for
        /// example, two intervals with P50 of 100 and 250 give 350.
        /// </summary>
        double GetCost(string aCostCode)
        {
            double result = 0;
            foreach (DesignInterval di in WellDraft.DesignIntervals)
            {
                if (di.WellSection == this) result += di.GetDouble(aCostCode, true).Value;
            }
            return result;
        }

        public object GetTopTVD()
        {
            // A negative top yields null instead of a TVD.
            return sTopMD >= 0 ? (double?)GetTVD(sTopMD, true) : null;
        }

        public object GetBottomTVD()
        {
            return sBottomMD >= 0 ? (double?)GetTVD(sBottomMD, true) : null;
        }

        /// <summary>
        /// TVD up to min(top, depth) comes from the parent, or equals that depth for the original
        /// hole; the part below the top adds the vertical displacement from this section's
        /// deviations.
        /// </summary>
        public double GetTVD(double aDepth, bool aSource)
        {
            double result = 0;

            if (ParentWellSection != null)
            {
                // Example: top 1000, depth 1500 gives the parent's TVD at 1000 plus displacement
                // over 500; depth 800 takes the parent's TVD at 800 with nothing added.
                result = ParentWellSection.GetTVD(Math.Min(sTopMD, aDepth), true);
            }
            else
            {
                result = Math.Min(sTopMD, aDepth);
            }

            if (aDepth > sTopMD)
            {
                result += CalcLibrary.WellSurvey.Calculator.VerticalDisplacement(Deviations, sTopMD, aDepth - sTopMD);
            }

            return result;
        }

        public double TopMD
        {
            get { return GetDouble("TopMD", false).Value; }
            set { SetValue("TopMD", value); }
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
            set { SetValue("TopMD", value, true); }
        }

        public double? sTopTVD
        {
            get { return GetDouble("TopTVD", true); }
        }

        public double sBottomMD
        {
            get { return GetDouble("BottomMD", true).Value; }
            set { SetValue("BottomMD", value, true); }
        }

        public double? sBottomTVD
        {
            get { return GetDouble("BottomTVD", true); }
        }

        public override object GetSourceValue(int aIndex, bool aCatchError)
        {
            // For the original section the TopMD source value comes from the rig: sRKB when the
            // first section is a riser, otherwise 0.
            if ((Descriptor.Attributes[aIndex] as CustomDescription).Code.Equals("TopMD") && IsOriginal)
            {
                return DWD.Rig.IsFirstSectionRiser ? DWD.Rig.sRKB : 0;
            }
            else
            {
                return base.GetSourceValue(aIndex, true);
            }
        }
        
        /// <summary>
        /// Builds root-to-leaf chains for both sections and finds the depth at which they diverge.
        /// </summary>
        public static double GetBranchPoint(DesignWellSection aSection1, DesignWellSection aSection2)
        {
            List<DesignWellSection> bws1 = new List<DesignWellSection>();
            while (aSection1 != null)
            {
                bws1.Insert(0, aSection1);
                aSection1 = aSection1.ParentWellSection;
            }

            List<DesignWellSection> bws2 = new List<DesignWellSection>();
            while (aSection2 != null)
            {
                bws2.Insert(0, aSection2);
                aSection2 = aSection2.ParentWellSection;
            }

            // Example: A has children B (top 1200) and C (top 1500); B and C diverge at index 1
            // and give 1200, while A with B gives 1200 as B's top; different roots give 0.
            for (int i = 0; i < Math.Max(bws1.Count, bws2.Count); i++)
            {
                if (i > bws1.Count - 1) return bws2[i].sTopMD;
                else if (i > bws2.Count - 1) return bws1[i].sTopMD;
                else if (bws1[i] != bws2[i]) return i == 0 ? 0 : Math.Min(bws1[i].sTopMD, bws2[i].sTopMD);
            }

            // Both chains are equal, so the sections are the same and its bottom is returned.
            return bws1[bws1.Count - 1].sBottomMD;
        }

        //IDeviated
        double IDeviated.GetHD(double aDepth)
        {
            return 0;
        }

        double IDeviated.GetTVD(double aDepth)
        {
            return GetTVD(aDepth, true);
        }

        //IDepthInterval
        double IDepthInterval.Top
        {
            get { return sTopMD; }
        }

        double? IDepthInterval.Bottom
        {
            get { return sBottomMD; }
        }

        public IDepthInterval ParentDepthInterval { get { return ParentWellSection; } }

        //ICustomMatching
        public MatchingResult CanBeMatched(DMObject aObject, Import aImport)
        {
            // Two original sections are matched first; otherwise a candidate fits only if its
            // parent is the object the import matched to this section's parent.
            if ((aObject as DesignWellSection).ParentWellSection == null && ParentWellSection == null)
            {
                return MatchingResult.mrMatchFirst;
            }
            else
            {
                return aImport.GetMatchedObject(ParentWellSection) == (aObject as DesignWellSection).ParentWellSection ? 
                    MatchingResult.mrOK : MatchingResult.mrMatchLast;
            }
        }
        
        public DMObjectList WCDetails { get { return Childs("DesignWellSection_WCDetails"); } }
        public DMObjectList WCLithStratItems { get { return Childs("DesignWellSection_WCLithStratItems"); } }

        DWSWellConstruction WC;

        /// <summary>
        /// Cached; rebuilt when missing or when its stored modification counter differs from the
        /// data manager's. With throwException set, a build error recorded by the construction is
        /// rethrown instead of returning it.
        /// </summary>
        public DWSWellConstruction GetWC(bool throwException)
        {
            if (WC == null)
            {
                WC = new DWSWellConstruction(this);
            }
            else if (List.DataManager.LastModification != WC.DMLastModification)
            {
                WC = new DWSWellConstruction(this);
            }
            if (throwException && WC.BuildException != null) throw WC.BuildException;
            return WC;
        }

        public DWD DWD
        {
            get { return WellDraft == null ? null : WellDraft.DWD; }
        }

        public Well Well
        {
            get { return DWD == null ? null : DWD.Well; }
        }

        public string Name
        {
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
        }

        public bool IsOriginal
        {
            // A section is original exactly when it has no parent link.
            get { return ParentWellSection == null; }
        }

        public WellDraft WellDraft
        {
            get { return Owner as WellDraft; }
        }

        public DMObjectList Deviations { get { return Childs("DesignWellSection_Deviations"); } }
        public DesignInterval FirstDesignInterval { get { return GetLink("DesignWellSection_FirstDesignInterval").Object as DesignInterval; } }
        public DesignWellSection ParentWellSection
        {
            get { return GetLink("DesignWellSection_ParentDesignWellSection").Object as DesignWellSection; }
            set { GetLink("DesignWellSection_ParentDesignWellSection").Object = value; }
        }

        public DMObjectList LithologyStratigraphyItems { get { return Childs("DesignWellSection_LithologyStratigraphyItems"); } }

        /// <summary>
        /// Only intervals of this section that have both a hole size and a casing string become
        /// rows, in DesignIntervals order.
        /// </summary>
        public List<CasingDesignItem> GetCasingDesign()
        {
            List<CasingDesignItem> result = new List<CasingDesignItem>();
            
            CasingDesignItem item;
            
            foreach (DesignInterval di in WellDraft.DesignIntervals)
            {
                if ((di.WellSection != null) && (di.WellSection == this) && (di.HoleSize != null) && (di.CasingString != null))
                {
                    item = new CasingDesignItem();
                    item.TopMD = di.sTopMD;
                    item.BottomMD = di.sBottomMD;
                    item.HoleSize = di.HoleSize.sDiameter;
                    item.PipesSections = new List<string>();
                    foreach (PipesSection item1 in di.CasingString.PipesSections)
                    {
                        item.PipesSections.Add(item1.ToString());
                    }
                    result.Add(item);
                }
            }

            return result;
        }

        /// <summary>
        /// Recursion adds ancestor items first, each down to min(child top, bottom), then this
        /// section's items down to aBottom; for example, a child with top 2000 and bottom 3500
        /// makes the parent stop at 2000.
        /// </summary>
        public void AddLithology(DMObjectList aList, double aBottom)
        {
            if (ParentWellSection != null)
            {
                ParentWellSection.AddLithology(aList, Math.Min(sTopMD, aBottom));
            }

            LithologyStratigraphy.AddToList(aList, aBottom, LithologyStratigraphyItems);
        }

        public override string ToString()
        {
            // A blank or whitespace-only name falls back to the descriptor code.
            return Name.Trim().Length > 0 ? Name : Descriptor.Code;
        }
                
        public DesignWellSection(DMObjectList aList) : base(aList) 
        {
            // Binds each cost calculator to this section's cost method.
            cvP10 = new CalcVal(this, CalcP10);
            cvP50 = new CalcVal(this, CalcP50);
            cvP90 = new CalcVal(this, CalcP90);
        }
    }
}
