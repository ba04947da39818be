using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Attribute = Kernel.Description.Attribute;

namespace DataModel.BusinessRules
{
	/// <summary>
	/// Business rule for MudReport class. Prohibits modifying MudReport.EndDate to the time
	/// earlier then last Checkpoint's end hour.
	/// </summary>

	[RealisationOfAttribute("BR_MR_EndDate")]
    public class BR_MR_EndDate : CustomBusinessRule, IAttributeChangingBR
    {
        #region IAttributeChangingBR Members

        public bool Check(DMObject aObject, Attribute aAttribute, object aNewValue)
        {
            if (!(aObject is MudReport) || !(aAttribute as CustomDescription).Code.Equals("EndDate"))
                throw new BRCantBeApliedException(aObject.DataManager.DataModel.BusinessRules["BR_MR_EndDate"], aObject);
            MudReport lReport = aObject as MudReport;
            // Without checkpoints any end date is allowed.
            if (lReport.Checkpoints.Count == 0) // No checkpoints
                return true;
            // Only the time of day is compared, so the last checkpoint must be strictly before the
            // new end time.
            return (lReport.Checkpoints.Last as Checkpoint).Time < ((DateTime)aNewValue).TimeOfDay;
        }

        #endregion
    }
}
