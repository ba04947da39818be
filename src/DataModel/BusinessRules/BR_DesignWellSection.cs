/*
 * Validation rules for design well sections: each concrete rule is bound to a rule code by
 * RealisationOf and tests one condition on a section. The shared base resolves the data source to
 * a section, either directly or through a DMLink's owner, and then hands it to the virtual DoCheck
 * and DoGetMessage. Subclasses override only these two methods. Four rules compare measured depths
 * of a section, its parent or the rig's first section. The P10 and P50 rules fail when an interval
 * of the section carries a non-empty cost entry, and report that entry.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.BusinessRules
{
    /// <summary>
    /// Base for every rule in this file, adapting the framework's Check/GetMessage pair to typed
    /// DoCheck/DoGetMessage calls on a resolved section.
    /// </summary>
    public class BR_DesignWellSection : CustomBusinessRule
	{
        /// <summary>
        /// Defaults pass with an empty message, so a subclass that overrides neither never reports
        /// a violation.
        /// </summary>
        public virtual bool DoCheck(DesignWellSection DWS) { return true; }
        public virtual string DoGetMessage(string brName, DesignWellSection DWS) { return ""; }

        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            DesignWellSection DWS = aDataSource as DesignWellSection;
            // When the rule is evaluated on a link rather than on the section itself, the link's
            // owner is used; a link owned by some other type still yields null.
            DWS = ((DWS == null) && (aDataSource is DMLink)) ? (aDataSource as DMLink).Owner as DesignWellSection : DWS;
            
            if (DWS != null)
            {
                return DoCheck(DWS);
            }
            // Reached when the source is neither a section nor a link owned by one, so the rule is
            // flagged as not applicable rather than returning false.
            throw new BRCantBeApliedException(aBusinessRule, aDataSource);
        }

        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            DesignWellSection DWS = aDataSource as DesignWellSection;
            // Same resolution as in Check, so the message describes the same section that was
            // checked.
            DWS = ((DWS == null) && (aDataSource is DMLink)) ? (aDataSource as DMLink).Owner as DesignWellSection : DWS;
            return DoGetMessage((aBusinessRule as CustomDescription).Name, DWS);
        }
    }

    [RealisationOf("BR_DesignWellSection_TopMD_GreaterThanParentTopMD")]
    public class BR_DesignWellSection_TopMD_GreaterThanParentTopMD : BR_DesignWellSection
    {
        public override bool DoCheck(DesignWellSection DWS)
        {
            DesignWellSection PWS = DWS.ParentWellSection;
            // An original section has no parent to compare with, so the rule passes.
            if (PWS == null) return true;
            
            // The comparison is strict: a parent top of 500 and a child top of 500 fail, while
            // 500.1 passes.
            return DWS.sTopMD > PWS.sTopMD;
        }

        public override string DoGetMessage(string brName, DesignWellSection DWS)
        {
            return string.Format("Value of {0} should be greater than  {0} of parent section '{1}'",
                DWS.AttributeName("TopMD"), DWS.ParentWellSection.Name);
        }
    }

    [RealisationOf("BR_DesignWellSection_BottomMD_GreaterThanTopMD")]
    public class BR_DesignWellSection_BottomMD_GreaterThanTopMD : BR_DesignWellSection
    {
        public override bool DoCheck(DesignWellSection DWS)
        {
            // Strict as well: top 1000 with bottom 1000 fails, so a section must have positive
            // length.
            return DWS.sBottomMD > DWS.sTopMD;
        }

        public override string DoGetMessage(string brName, DesignWellSection DWS)
        {
            return string.Format("{0} should be greater than {1}",
                DWS.AttributeName("BottomMD"), DWS.AttributeName("TopMD"));
        }
    }

    [RealisationOf("BR_OriginalDesignWellSection_TopMD_NotLessThanZero")]
    public class BR_OriginalDesignWellSection_TopMD_NotLessThanZero : BR_DesignWellSection
    {
        public override bool DoCheck(DesignWellSection DWS)
        {
            // Sidetracks are skipped; only the original section's top must not be negative.
            if (!DWS.IsOriginal) return true;
            
            // Zero is allowed, which matches the brMinIncluded bound passed when the message is
            // built.
            return DWS.sTopMD >= 0;
        }

        public override string DoGetMessage(string brName, DesignWellSection DWS)
        {
            return ObjectValueOutOfBoundsException.GetMessage(DWS, DWS.Attribute("TopMD"), 0.0, null, BoundsRules.brMinIncluded, true);
        }
    }

    [RealisationOf("BR_SidetrackDesignWellSection_TopMD_GreaterThanConductorLength")]
    public class BR_SidetrackDesignWellSection_TopMD_GreaterThanConductorLength : BR_DesignWellSection
    {
        public override bool DoCheck(DesignWellSection DWS)
        {
            DesignWellSection PWS = DWS.ParentWellSection;
            // Applies only to a sidetrack whose parent is the original section, and only when the
            // rig reports its first section as the conductor.
            if ((PWS == null) || (!PWS.IsOriginal)) return true;
            if (!DWS.WellDraft.DWD.Rig.IsFirstSectionConductor) return true;

            // The top is compared with the length of the first (conductor) section, as the message names.
            return DWS.sTopMD > DWS.WellDraft.DWD.Rig.RigFirstSection.sLength;
        }

        public override string DoGetMessage(string brName, DesignWellSection DWS)
        {
            return string.Format("{0} of well section '{1}' should be greater than [{2}].[{3}]",
                DWS.AttributeName("TopMD"), DWS.Name, DWS.WellDraft.DWD.Rig.RigFirstSection, DWS.WellDraft.DWD.Rig.RigFirstSection.AttributeName("Length"));
        }
    }

    [RealisationOf("BR_DesignWellSection_P10_IsCorrectlyCalculated")]
    public class BR_DesignWellSection_P10_IsCorrectlyCalculated : BR_DesignWellSection
    {
        public override bool DoCheck(DesignWellSection DWS)
        {
            // Fails on the first design interval of this section whose P10 entry is anything other
            // than empty; the order of DesignIntervals decides which interval that is.
            foreach (DesignInterval di in DWS.WellDraft.DesignIntervals)
            {
                if ((di.WellSection == DWS) && (di["P10"] != string.Empty))
                {
                    return false;
                }
            }
            return true;
        }

        public override string DoGetMessage(string brName, DesignWellSection DWS)
        {
            // Repeats the scan of DoCheck, so the message names the same first offending interval
            // and appends its P10 entry on a new line.
            foreach (DesignInterval di in DWS.WellDraft.DesignIntervals)
            {
                if ((di.WellSection == DWS) && (di["P10"] != string.Empty))
                {
                    return string.Format("Impossible to correctly calculate {0} for {1}.\n{2}",
                        di.AttributeName("P10"), di.ToString(), di["P10"]);
                }
            }
            return string.Empty;
        }
    }

    [RealisationOf("BR_DesignWellSection_P50_IsCorrectlyCalculated")]
    public class BR_DesignWellSection_P50_IsCorrectlyCalculated : BR_DesignWellSection
    {
        public override bool DoCheck(DesignWellSection DWS)
        {
            // Same scan as the P10 rule, applied to the P50 entry.
            foreach (DesignInterval di in DWS.WellDraft.DesignIntervals)
            {
                if ((di.WellSection == DWS) && (di["P50"] != string.Empty))
                {
                    return false;
                }
            }
            return true;
        }

        public override string DoGetMessage(string brName, DesignWellSection DWS)
        {
            // Reports the first interval whose P50 entry is non-empty, with that entry as the
            // detail.
            foreach (DesignInterval di in DWS.WellDraft.DesignIntervals)
            {
                if ((di.WellSection == DWS) && (di["P50"] != string.Empty))
                {
                    return string.Format("Impossible to correctly calculate {0} for {1}.\n{2}",
                        di.AttributeName("P50"), di.ToString(), di["P50"]);
                }
            }
            return string.Empty;
        }
    }
}
