/*
 * Flags well-draft cost values that couldn't be calculated. BR_WellDraft resolves the source to a
 * WellDraft, directly or through a DMLink it owns, and calls DoCheck and DoGetMessage. The P10,
 * P50 and P90 rules share one pattern: each reads a design well section's indexer for its cost
 * code and treats any non-empty text as a calculation error, which the message appends as detail.
 */
using System;
using Kernel.Data;
using Kernel.Description;
using Kernel;

namespace DataModel.BusinessRules
{
    public class BR_WellDraft : CustomBusinessRule
    {
        public virtual bool DoCheck(WellDraft WD)
        {
            return true;
        }

        public virtual string DoGetMessage(string brName, WellDraft WD)
        {
            return "";
        }

        /// <summary>
        /// A source with no WellDraft raises BRCantBeApliedException, while GetMessage passes null
        /// on to the override.
        /// </summary>
        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            WellDraft WD = aDataSource as WellDraft;
            WD = (WD == null && aDataSource is DMLink) ? (aDataSource as DMLink).Owner as WellDraft : WD;

            if (WD != null)
                return DoCheck(WD);
            else
                throw new BRCantBeApliedException(aBusinessRule, aDataSource);
        }

        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            WellDraft WD = aDataSource as WellDraft;
            WD = (WD == null && aDataSource is DMLink) ? (aDataSource as DMLink).Owner as WellDraft : WD;

            return DoGetMessage(((CustomDescription)aBusinessRule).Name, WD);
        }
    }

    [RealisationOf("BR_WellDraft_P10_IsCorrectlyCalculated")]
    public class BR_WellDraft_P10_IsCorrectlyCalculated : BR_WellDraft
    {
        public override bool DoCheck(WellDraft WD)
        {
            // Fails on the first section whose P10 text isn't empty; a draft with no sections
            // passes.
            foreach (DesignWellSection WS in WD.WellSections)
                if (WS["P10"] != String.Empty)
                    return false;
            return true;
        }

        public override string DoGetMessage(string brName, WellDraft WD)
        {
            // Scans in the same order as DoCheck, so the message names the same first failing
            // section and appends its text after a line break. Later failing sections aren't
            // reported, and the message is empty if no section fails.
            foreach (DesignWellSection WS in WD.WellSections)
                if (WS["P10"] != String.Empty)
                    return String.Format("Impossible to correctly calculate {0} for {1} '{2}'.\n{3}",
                        WS.AttributeName("P10"), WS.Descriptor.Name, WS.Name, WS["P10"]);

            return String.Empty;
        }
    }

    [RealisationOf("BR_WellDraft_P50_IsCorrectlyCalculated")]
    public class BR_WellDraft_P50_IsCorrectlyCalculated : BR_WellDraft
    {
        public override bool DoCheck(WellDraft WD)
        {
            // The same check as the P10 rule, for the P50 cost code.
            foreach (DesignWellSection WS in WD.WellSections)
                if (WS["P50"] != String.Empty)
                    return false;
            return true;
        }

        public override string DoGetMessage(string brName, WellDraft WD)
        {
            // Reports only the first section with P50 text, as the P10 rule does.
            foreach (DesignWellSection WS in WD.WellSections)
                if (WS["P50"] != String.Empty)
                    return String.Format("Impossible to correctly calculate {0} for {1} '{2}'.\n{3}",
                        WS.AttributeName("P50"), WS.Descriptor.Name, WS.Name, WS["P50"]);

            return String.Empty;
        }
    }

    [RealisationOf("BR_WellDraft_P90_IsCorrectlyCalculated")]
    public class BR_WellDraft_P90_IsCorrectlyCalculated : BR_WellDraft
    {
        public override bool DoCheck(WellDraft WD)
        {
            // The same check as the P10 rule, for the P90 cost code.
            foreach (DesignWellSection WS in WD.WellSections)
                if (WS["P90"] != String.Empty)
                    return false;
            return true;
        }

        public override string DoGetMessage(string brName, WellDraft WD)
        {
            // Reports only the first section with P90 text.
            foreach (DesignWellSection WS in WD.WellSections)
                if (WS["P90"] != String.Empty)
                    return String.Format("Impossible to correctly calculate {0} for {1} '{2}'.\n{3}",
                        WS.AttributeName("P90"), WS.Descriptor.Name, WS.Name, WS["P90"]);

            return String.Empty;
        }
    }
}
