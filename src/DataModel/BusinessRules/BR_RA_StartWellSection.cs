/*
 * Checks that a rig activity's well section does not start deeper than the hole already drilled in
 * its parent section. It scans the activities listed before it for bit runs in that parent
 * section.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using System;

namespace DataModel.BusinessRules
{
    [RealisationOf("BR_RA_StartWellSection")]
    public class BR_RA_StartWellSection : CustomBusinessRule
    {
        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            RigActivity RA = aDataSource as RigActivity;
            // Activities with no section, or whose section has no parent, have nothing to start
            // from and always pass.
            if(RA.WellSection == null || RA.WellSection.ParentWellSection == null) return true;
            //Поиск длины ранее пробуренного интервала
            double max = Math.Max(RA.AWD.Rig.RigFirstSection.sLength, RA.AWD.Rig.sRKB);
            //Проходим по списку назад
            for (int i = RA.Index - 1; i >= 0; i--)
            {
                // The walk assumes every earlier entry in the activity list is a RigActivity.
                RigActivity current = RA.List[i] as RigActivity;
                // Only finished runs count, meaning those with an MDOut value and in exactly the
                // parent section, not in deeper ancestors.
                if (current.WellSection == RA.WellSection.ParentWellSection && current.BitRun != null && current.BitRun.Bit.sMDOut.HasValue)
                    max = Math.Max(max, current.BitRun.Bit.sMDOut.Value);
            }
            
            // Example: first section length 20, RKB 30, and an earlier parent-section run ending
            // at 480 give max 480, so a section with top MD 500 fails and one with top 450 passes.
            return max >= RA.WellSection.sTopMD;
        }

        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            // The rule's Name is a format string whose {0} is filled with the activity's well
            // section name.
            return string.Format(((CustomDescription)aBusinessRule).Name, (aDataSource as RigActivity).WellSection.Name);
        }
    }
}
