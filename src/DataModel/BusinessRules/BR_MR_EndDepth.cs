/*
 * Requires a Checkpoint's HoleDepth in a MudReport's MudReport_DataAtReportTime list to be at
 * least a minimum depth. That minimum is the report's start MD, or the last entry of its
 * Checkpoints list if that is deeper. CanCheckChild (modification path) and IsApplicable
 * (child-attribute path) select the same edits. Both Check overloads compare stored values against
 * GetMimimumDepth. GetMessage formats that minimum after converting it to the current unit system.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Attribute = Kernel.Description.Attribute;

namespace DataModel.BusinessRules
{
    [RealisationOfAttribute("BR_MR_EndDepth")]
    public class BR_MR_EndDepth : CustomBusinessRule, IChildAttributeBR
    {
        public override bool CanCheckChild(BusinessRule aBusinessRule, CustomModification aModification)
        {
            return aModification is ValueChanged &&
                   aModification.Object is Checkpoint &&
                   (aModification.Object.List.Descriptor as CustomDescription).Code.Equals("MudReport_DataAtReportTime") &&
                   ((aModification as ValueChanged).Desciptor as CustomDescription).Code.Equals("HoleDepth");
        }

        // Глубина ствола должна быть не менее начальной глубины отчёта, а также не менее любого другого чекпойнта 
        // Начало
        private double GetMimimumDepth(MudReport aMudReport, bool aSource)
        {
            // A missing start MD counts as 0. Example: start 1500 and last checkpoint 1620 give a
            // minimum of 1620, so a depth of 1600 fails and 1620 passes.
            double lTopSI = aMudReport.sStartMD ?? 0;
            if (aMudReport.Checkpoints.Last != null)
            {
                lTopSI = Math.Max((aMudReport.Checkpoints.Last as Checkpoint).sHoleDepth, lTopSI);
            }
            // With aSource true, the stored value is kept for comparison. With false, it is
            // converted through UnitSystem.GetValueInUS in the depth-length domain for the
            // message.
            return aSource ? lTopSI : (double)UnitSystem.GetValueInUS(aMudReport.DataManager.UnitSystem, DMConstants.domain_Depth_Length, lTopSI);
        }

        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            return (aDataSource as Checkpoint).sHoleDepth >= GetMimimumDepth((aDataSource as Checkpoint).MudReport, true);
        }

        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            // The rule's Name is the format string, and {0} receives the converted minimum.
            return string.Format((aBusinessRule as CustomDescription).Name, GetMimimumDepth((aDataSource as Checkpoint).MudReport, false));
        }
        // Конец

        #region IChildAttributeBR Members

        public bool IsApplicable(DMObject aObject, DMObject aChild, Attribute aAttribute)
        {
            return aChild is Checkpoint &&
                   (aChild.List.Descriptor as CustomDescription).Code.Equals("MudReport_DataAtReportTime") &&
                   (aAttribute as CustomDescription).Code.Equals("HoleDepth");
        }

        public bool Check(DMObject aObject, DMObject aChild, Attribute aAttribute)
        {
            // Same inclusive comparison as the other Check, but the report comes directly from
            // aObject rather than from the checkpoint's MudReport.
            return GetMimimumDepth(aObject as MudReport, true) <= (aChild as Checkpoint).sHoleDepth;
        }

        public string GetMessage(BusinessRule aBR, DMObject aObject, DMObject aChild, Attribute aAttribute)
        {
            // Delegates to the override with the child as the data source.
            return GetMessage(aBR, aChild);
        }
        #endregion
    }
}
