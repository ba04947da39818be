/*
 * Rule classes for bit nozzles. The base class accepts only a BitNozzle data source and hands it
 * to the overridable DoCheck and DoGetMessage hooks. The two concrete rules require a positive
 * Size and a positive Quantity, and both use the rule's own name as their message.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.BusinessRules
{
    public class BR_BitNozzle: CustomBusinessRule
    {
        /// <summary>
        /// Default hook passes every nozzle; concrete rules override it with their own condition.
        /// </summary>
        protected virtual bool DoCheck(BitNozzle BitNozzle) 
        {
            return true;  
        }
        protected virtual string DoGetMessage(string brName, BitNozzle BitNozzle)
        {
            return brName;
        }

        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            // A data source of any other type cannot be judged, so it is reported with
            // BRCantBeApliedException rather than treated as a pass or a fail.
            if (aDataSource is BitNozzle) return DoCheck(aDataSource as BitNozzle);
            else throw new BRCantBeApliedException(aBusinessRule, aDataSource);
        }
        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            // Unlike Check, this does not test the type; the `as` cast hands the hook a null for
            // any other kind of data source.
            return DoGetMessage(((CustomDescription)aBusinessRule).Name, aDataSource as BitNozzle);
        }
    }
    [RealisationOf("BitNozzle_Size")]
    public class BR_BitNozzle_Size : BR_BitNozzle
    {
        protected override bool DoCheck(BitNozzle BitNozzle)
        {
           // A size of zero fails as well as a negative one, so 0 is never a valid size.
           return BitNozzle.Size > 0;
        }
    }
    [RealisationOf("BitNozzle_Quantity")]
    public class BR_BitNozzle_Quantity : BR_BitNozzle
    {
        protected override bool DoCheck(BitNozzle BitNozzle)
        {
            return BitNozzle.Quantity > 0;
        }
    }
}
