using System;
using Kernel;
using Kernel.Data;

namespace DataModel
{
    /// <summary>
    /// A drilling interval of a well draft: hole size, fluid, casing set at its end, mud specs and the
    /// P10/P50/P90 cost options. The standard cost system keeps only the P50 option, which then
    /// stands for all three.
    /// </summary>
    [RealisationOf("DesignInterval")]
    public class DesignInterval : DMObjectEx
    {
        public DesignInterval(DMObjectList aList) : base(aList) { }

        #region Links and lists
        public WellDraft WellDraft { get { return Owner as WellDraft; } }
        public DesignWellSection WellSection
        {
            get { return GetLink("DesignInterval_WellSection").Object as DesignWellSection; }
            set { GetLink("DesignInterval_WellSection").Object = value; }
        }
        public HoleSize HoleSize
        {
            get { return GetLink("DesignInterval_HoleSize").Object as HoleSize; }
            set { GetLink("DesignInterval_HoleSize").Object = value; }
        }
        public Product FluidType
        {
            get { return GetLink("DesignInterval_FluidType").Object as Product; }
            set { GetLink("DesignInterval_FluidType").Object = value; }
        }
        public CasingString CasingString { get { return Childs("DesignInterval_CasingString").First as CasingString; } }
        public DMObjectList MudSpecs { get { return Childs("DesignInterval_MudSpecs"); } }
        public CostOption CostP10 { get { return Childs("DesignInterval_CostP10").First as CostOption; } }
        public CostOption CostP50 { get { return Childs("DesignInterval_CostP50").First as CostOption; } }
        public CostOption CostP90 { get { return Childs("DesignInterval_CostP90").First as CostOption; } }
        #endregion

        #region Attributes
        public double? sTopMD
        {
            get { return GetDouble("TopMD", true); }
            set { SetValue("TopMD", value, true); }
        }
        public double sBottomMD
        {
            get { return GetDouble("BottomMD", true).Value; }
            set { SetValue("BottomMD", value, true); }
        }
        public double sWashout
        {
            get { return GetDouble("Washout", true) ?? 0; }
            set { SetValue("Washout", value, true); }
        }
        public double sSurfacePits
        {
            get { return GetDouble("SurfacePits", true) ?? 0; }
            set { SetValue("SurfacePits", value, true); }
        }
        #endregion

        #region Costs
        /// <summary>
        /// The cost of the option, or of the P50 option when the standard system has no such option.
        /// </summary>
        object GetCost(CostOption aOption)
        {
            CostOption co = aOption ?? CostP50;
            if (co == null)
                throw new ObjectCustomException(this, "The cost option is not defined");
            return co.GetCost();
        }
        public object GetP10() { return GetCost(CostP10); }
        public object GetP50() { return GetCost(CostP50); }
        public object GetP90() { return GetCost(CostP90); }

        /// <summary>
        /// P105090 adds the P10 and P90 options, the standard system drops them.
        /// </summary>
        public void SetCostSystem(CostSystemType aCostSystem)
        {
            if (aCostSystem == CostSystemType.P105090)
            {
                if (CostP10 == null)
                    Childs("DesignInterval_CostP10").New();
                if (CostP90 == null)
                    Childs("DesignInterval_CostP90").New();
            }
            else
            {
                Childs("DesignInterval_CostP10").Clear();
                Childs("DesignInterval_CostP90").Clear();
            }
        }

        protected override void InternalFillNew()
        {
            base.InternalFillNew();
            Childs("DesignInterval_CostP50").New();
            if (WellDraft != null)
                SetCostSystem(WellDraft.CostSystemType);
        }
        #endregion

        #region Well construction
        /// <summary>
        /// Well construction at the start of the interval: what the intervals above left.
        /// </summary>
        public DIWellConstruction GetInitWC(bool throwException)
        {
            return DIWellConstruction.Get(this, false, false, throwException);
        }
        /// <summary>
        /// Well construction at the end of the interval, before its casing is run.
        /// </summary>
        public DIWellConstruction GetFinalWC(bool throwException)
        {
            return DIWellConstruction.Get(this, true, false, throwException);
        }
        /// <summary>
        /// Well construction at the end of the interval with its casing run.
        /// </summary>
        public DIWellConstruction GetFinalWithCasingWC(bool throwException)
        {
            return DIWellConstruction.Get(this, true, true, throwException);
        }

        /// <summary>
        /// Adds the interval's hole and, when asked, its casing, down to aBottom.
        /// </summary>
        internal void AddToWC(CalcLibrary.WellDesign.WellConstruction aWC, double aBottom, bool aWithCasing)
        {
            ObjectRSNotSpecifiedException.Check(this, "DesignInterval_HoleSize");
            double top = sTopMD ?? 0;
            if (top < aBottom)
                aWC.AddRun(top, Math.Min(aBottom, sBottomMD), HoleSize.sDiameter, null);
            CasingString cs = CasingString;
            if (aWithCasing && cs != null && cs.sMDTop < aBottom)
            {
                aWC.AddRun(cs.sMDTop, Math.Min(aBottom, cs.sMDShoe), (double)cs.GetODm(), null);
                double vMD = cs.sMDTop;
                foreach (PipesSection ps in cs.PipesSections)
                {
                    if (vMD >= aBottom) break;
                    ObjectRSNotSpecifiedException.Check(ps, "PipesSection_Pipe");
                    aWC.AddCasingSection(vMD, Math.Min(aBottom, vMD + ps.sLength), ps.Pipe.sODm, ps.Pipe.sIDm, null);
                    vMD += ps.sLength;
                }
            }
        }

        /// <summary>
        /// Adds every interval of the draft that lies on the section's chain (cut at the branch
        /// point) down to aDepth, except aExcept, with their casings.
        /// </summary>
        internal static void FillWC(CalcLibrary.WellDesign.WellConstruction aWC, DesignWellSection aSection, double aDepth, DesignInterval aExcept)
        {
            foreach (DesignInterval di in aSection.WellDraft.DesignIntervals)
            {
                if (di == aExcept || di.WellSection == null)
                    continue;
                double bottom = Math.Min(aDepth, DesignWellSection.GetBranchPoint(aSection, di.WellSection));
                if ((di.sTopMD ?? 0) < bottom)
                    di.AddToWC(aWC, bottom, true);
            }
        }
        #endregion

        public override string ToString()
        {
            return string.Format("{0} - {1}", GetAsString("TopMD"), GetAsString("BottomMD"));
        }
    }

    /// <summary>
    /// Well construction of a design interval; a build failure is kept in BuildException.
    /// </summary>
    public class DIWellConstruction : CalcLibrary.WellDesign.WellConstruction
    {
        public Exception BuildException;
        public double Depth;
        public bool Calculated { get { return BuildException == null; } }

        public DIWellConstruction(DesignInterval aDI, bool aFinal, bool aWithCasing)
        {
            try
            {
                ObjectRSNotSpecifiedException.Check(aDI, "DesignInterval_WellSection");
                Depth = aFinal ? aDI.sBottomMD : aDI.sTopMD ?? 0;
                DesignInterval.FillWC(this, aDI.WellSection, aDI.sTopMD ?? 0, aDI);
                if (aFinal)
                    aDI.AddToWC(this, Depth, aWithCasing);
            }
            catch (Exception e)
            {
                BuildException = e;
            }
        }

        internal static DIWellConstruction Get(DesignInterval aDI, bool aFinal, bool aWithCasing, bool throwException)
        {
            DIWellConstruction wc = new DIWellConstruction(aDI, aFinal, aWithCasing);
            if (throwException && wc.BuildException != null) throw wc.BuildException;
            return wc;
        }
    }

    /// <summary>
    /// Well construction of a design well section down to its bottom, with every casing of its
    /// intervals; a build failure is kept in BuildException.
    /// </summary>
    public class DWSWellConstruction : CalcLibrary.WellDesign.WellConstruction
    {
        public int DMLastModification;
        public Exception BuildException;
        public double Depth;

        public DWSWellConstruction(DesignWellSection aDWS)
        {
            DMLastModification = aDWS.List.DataManager.LastModification;
            try
            {
                Depth = aDWS.sBottomMD;
                DesignInterval.FillWC(this, aDWS, Depth, null);
            }
            catch (Exception e)
            {
                BuildException = e;
            }
        }
    }
}
