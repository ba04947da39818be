/*
 * Keeps each Checkpoint's HoleDepth in a MudReport's MudReport_Checkpoints list inside a window.
 * The depth may not be shallower than the report's start MD or the previous checkpoint. It may not
 * be deeper than the report-time hole depth or the next checkpoint. GetMinimum and GetMaximum find
 * the neighbours by index. Both Check paths compare stored values, and GetMessage formats both
 * bounds converted to the current unit system.
 */
using System;
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Attribute = Kernel.Description.Attribute;

namespace DataModel.BusinessRules
{
    [RealisationOfAttribute("BR_MR_IDDepth")]
    public class BR_MR_IDDepth : CustomBusinessRule, IChildAttributeBR
    {
        // Глубина ствола должна быть не менее начальной, но не менее предыдущего чекпойнта и не более последующего
        // Начало
        private double GetMinimum(Checkpoint aCheckpoint, bool aSource)
        {
            // A missing start MD counts as 0. The checkpoint at index 0 has no predecessor, so
            // only the start MD bounds it.
            double lTopSI = aCheckpoint.MudReport.sStartMD ?? 0;
            if (aCheckpoint.Index > 0)
            {
                lTopSI = Math.Max(lTopSI, (aCheckpoint.List[aCheckpoint.Index - 1] as Checkpoint).sHoleDepth);
            }
            return aSource ? lTopSI : (double)UnitSystem.GetValueInUS(aCheckpoint.DataManager.UnitSystem, DMConstants.domain_Depth_Length, lTopSI);
        }

        private double GetMaximum(Checkpoint aCheckpoint, bool aSource)
        {
            // The upper bound starts at the HoleDepth of the report's DataAtReportTime object. The
            // last checkpoint has no successor, so this is its only upper bound.
            double lBottomSI = aCheckpoint.MudReport.DataAtReportTime.sHoleDepth;
            if (aCheckpoint != aCheckpoint.List.Last)
            {
                // Example: report-time depth 2000, next checkpoint 1850, start MD 1500 and
                // previous checkpoint 1700 give an allowed range of 1700 to 1850.
                lBottomSI = Math.Min(lBottomSI, (aCheckpoint.List[aCheckpoint.Index + 1] as Checkpoint).sHoleDepth);
            }
            return aSource ? lBottomSI : (double)UnitSystem.GetValueInUS(aCheckpoint.DataManager.UnitSystem, DMConstants.domain_Depth_Length, lBottomSI);
        }

        public override bool CanCheckChild(BusinessRule aBusinessRule, CustomModification aModification)
        {
            return aModification is ValueChanged && 
                   aModification.Object is Checkpoint &&
                   (aModification.Object.List.Descriptor as CustomDescription).Code.Equals("MudReport_Checkpoints") &&
                   ((aModification as ValueChanged).Desciptor as CustomDescription).Code.Equals("HoleDepth");
        }

        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            Checkpoint lCheckpoint = aDataSource as Checkpoint;
            // Both ends are inclusive, so a depth equal to a neighbour's passes.
            return lCheckpoint.sHoleDepth >= GetMinimum(lCheckpoint, true) && lCheckpoint.sHoleDepth <= GetMaximum(lCheckpoint, true);
        }

        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            // The rule's Name is the format string, with {0} the converted minimum and {1} the
            // converted maximum.
            return string.Format((aBusinessRule as CustomDescription).Name, GetMinimum(aDataSource as Checkpoint, false), GetMaximum(aDataSource as Checkpoint, false));
        } 
        // Конец

        #region IChildAttributeBR Members

        public bool IsApplicable(DMObject aObject, DMObject aChild, Attribute aAttribute)
        {
            return aChild is Checkpoint && 
                   (aChild.List.Descriptor as CustomDescription).Code.Equals("MudReport_Checkpoints") && 
                   (aAttribute as CustomDescription).Code.Equals("HoleDepth");
        }

        public bool Check(DMObject aObject, DMObject aChild, Attribute aAttribute)
        {
            // The BusinessRule argument is passed as null and is not read by the override. The
            // bounds come from the child's own report and list, so aObject is not used.
            return Check(null, aChild);
        }

        public string GetMessage(BusinessRule aBR, DMObject aObject, DMObject aChild, Attribute aAttribute)
        {
            return GetMessage(aBR, aChild);
        }

        #endregion
}
}
