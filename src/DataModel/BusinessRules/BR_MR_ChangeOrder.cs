/*
 * Checks a proposed new EndDate for a MudReport against its neighbours in the same list. The value
 * must be strictly later than the previous report's EndDate and strictly earlier than the next
 * one's. For example, with neighbours on the 10th and 12th, the 11th passes but the 12th fails.
 */
using System;
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Attribute = Kernel.Description.Attribute;

namespace DataModel.BusinessRules
{
    [RealisationOfAttribute("BR_MR_ChangeOrder")]
    public class BR_MR_ChangeOrder : CustomBusinessRule, IAttributeChangingBR
    {
        #region IAttributeChangingBR Members

        public bool Check(DMObject aObject, Attribute aAttribute, object aNewValue)
        {
            // Any other object type or attribute code throws BRCantBeApliedException, built with
            // the rule found under the BR_TI_StartDateEarlyEndDate key.
            if (!(aObject is MudReport) || !(aAttribute as CustomDescription).Code.Equals("EndDate"))
                throw new BRCantBeApliedException(aObject.DataManager.DataModel.BusinessRules["BR_TI_StartDateEarlyEndDate"], aObject);
            // The first and last reports are open on one side, through DateTime.MinValue and
            // DateTime.MaxValue.
            DateTime lMinDateTime = aObject == aObject.List.First ? DateTime.MinValue : (aObject.List[aObject.Index - 1] as MudReport).EndDate;
            DateTime lMaxDateTime = aObject == aObject.List.Last ? DateTime.MaxValue : (aObject.List[aObject.Index + 1] as MudReport).EndDate;
            return (DateTime)aNewValue > lMinDateTime && (DateTime)aNewValue < lMaxDateTime;
        }

        #endregion
    }
}
