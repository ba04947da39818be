/*
 * Keeps a list of ITimeInterval items in a DMObjectList ordered by looking at neighbours through
 * the item's index. A new start must come after the previous item's end. A new end must come
 * before the next item's start. Only the last item may leave its end empty. BR_TI_AddNew allows a
 * new item only when the list is empty or its last item already has an end. Each GetMessage uses
 * the rule's name as a format string filled with attribute and descriptor names.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Kernel;
using Kernel.Data;
using Kernel.Description;

//-------------------------------------------------------------------------------
namespace DataModel.BusinessRules
{
    [RealisationOf("BR_TI_EmptyEndDate")]
    public class BR_TI_EmptyEndDate : CustomBusinessRule, IAttributeChangingBR
    {
        public bool Check(DMObject aObject, Kernel.Description.Attribute aAttribute, object aNewValue)
        {
            if (!(aObject is ITimeInterval))
                throw new BRCantBeApliedException(aObject.DataManager.DataModel.BusinessRules["BR_TI_StartDateEarlyEndDate"], aObject);
            
            // A null end passes only for the last item in the list. Any non-null value passes
            // without further checks in this rule.
            return aNewValue != null || aObject == aObject.List.Last;
        }
        //
        public override string GetMessage(Kernel.Description.BusinessRule aBusinessRule, object aDataSource)
        {
            return String.Format(aBusinessRule.Name
                , (aDataSource as DMObject).Descriptor.Name
                , (aDataSource as ITimeInterval).End.Name
                );
        }
    }

    [RealisationOf("BR_TI_StartDateLaterPreviousEndDate")]
    public class BR_TI_StartDateLaterPreviousEndDate : CustomBusinessRule, IAttributeChangingBR
    {
        public bool Check(DMObject aObject, Kernel.Description.Attribute aAttribute, object aNewValue)
        {
            if (!(aObject is ITimeInterval))
                throw new BRCantBeApliedException(aObject.DataManager.DataModel.BusinessRules["BR_TI_StartDateLaterPreviousEndDate"], aObject);

            // The first item has no predecessor and always passes. For the others, the previous
            // item's end is cast to DateTime, so a null end there throws; a null new value
            // returns false.
            return aObject == aObject.List.First ||
                   (aNewValue != null &&
                   ((DateTime)aObject.List[aObject.Index - 1].GetValue((aObject as ITimeInterval).End, true) < (DateTime)aNewValue));
        }

        public override string GetMessage(Kernel.Description.BusinessRule aBusinessRule, object aDataSource)
        {
            // The argument order differs between rules: this one passes start, end, descriptor,
            // and the end-date rule passes end, start, descriptor. Each rule's text has to use the
            // placeholders in its own order.
            return String.Format(aBusinessRule.Name
                , (aDataSource as ITimeInterval).Start.Name
                , (aDataSource as ITimeInterval).End.Name
                , (aDataSource as DMObject).Descriptor.Name
                );
        }
    }

    [RealisationOf("BR_TI_EndDateYearlyNextStartDate")]
    public class BR_TI_EndDateYearlyNextStartDate : CustomBusinessRule, IAttributeChangingBR
    {
        public bool Check(DMObject aObject, Kernel.Description.Attribute aAttribute, object aNewValue)
        {
            if (!(aObject is ITimeInterval))
                throw new BRCantBeApliedException(aObject.DataManager.DataModel.BusinessRules["BR_TI_EndDateYearlyNextStartDate"], aObject);

            // A null end passes here, as does any value on the last item. Otherwise the next
            // item's start must be strictly later: an end on day 10 against a next start on day 11
            // passes, while equal values fail. A null start on the next item throws at the
            // DateTime cast.
            return aNewValue == null || aObject == aObject.List.Last ||
                   ((DateTime)aObject.List[aObject.Index + 1].GetValue((aObject as ITimeInterval).Start, true) > (DateTime)aNewValue);
        }

        public override string GetMessage(Kernel.Description.BusinessRule aBusinessRule, object aDataSource)
        {
            return String.Format(aBusinessRule.Name
                , (aDataSource as ITimeInterval).End.Name
                , (aDataSource as ITimeInterval).Start.Name
                , (aDataSource as DMObject).Descriptor.Name
                );
        }
    }

    [RealisationOf("BR_TI_AddNew")]
    public class BR_TI_AddNew : CustomBusinessRule
    {
        public override bool Check(Kernel.Description.BusinessRule aBusinessRule, object aDataSource)
        {
            DMObjectList lList = aDataSource as DMObjectList;
            // An empty list accepts a new item. Otherwise the last item's end must be set, so no
            // item is added after an interval that is still open.
            return (lList.Last == null) || (lList.Last.GetValue((lList.Last as ITimeInterval).End, true) != null);
        }

        public override string GetMessage(Kernel.Description.BusinessRule aBusinessRule, object aDataSource)
        {
            return String.Format(aBusinessRule.Name
                , (aDataSource as DMObjectList).Descriptor.Entity.Name
                );
        }
    }
}
//-------------------------------------------------------------------------------
