/*
 * A base rule turns its data source into a BitSize, taken either directly or as the owner of a
 * DMLink. It then hands the work to DoCheck and DoGetMessage. The base versions pass and return an
 * empty message, so each concrete rule overrides them.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.BusinessRules
{
    //---------------------------------------------------------
    //Base class: BR_BitSize
    //---------------------------------------------------------
	public class BR_BitSize: CustomBusinessRule
	{
		public virtual bool DoCheck(BitSize BS)
		{
			return true;
		}
		public virtual string DoGetMessage(string brName, BitSize BS)
		{
			return "";
		}
		public override bool Check(BusinessRule aBusinessRule, object aDataSource)
		{
			BitSize aBS = aDataSource as BitSize;
			// When the source is a link, the rule checks the bit size that owns the link. Check
			// throws if no bit size can be found, but GetMessage passes null on to DoGetMessage.
			aBS = (aBS == null && aDataSource is DMLink)
            		? (aDataSource as DMLink).Owner as BitSize : aBS;
            if (aBS != null)
            {
				return DoCheck(aBS);
            }
            throw new Kernel.Data.BRCantBeApliedException(aBusinessRule, aDataSource);
		}
		public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
		{
			BitSize aBS = aDataSource as BitSize;
			aBS = (aBS == null && aDataSource is DMLink)
            		? (aDataSource as DMLink).Owner as BitSize : aBS;
			return DoGetMessage(aBusinessRule.Name, aBS);
		}
	}
    [RealisationOf("BR_BitSize_Diameter_GreaterThanZero")]
    public class BR_BitSize_Diameter_GreaterThanZero : BR_BitSize
    {
		public override bool DoCheck(BitSize BS)
		{
            // Uses the source-form diameter. A diameter of exactly zero fails, just as a negative
            // one does.
            return BS.sDiameter > 0;
		}
		public override string DoGetMessage(string brName, BitSize BS)
		{
			return string.Format("{0} of {1} should be greater than zero",
					BS.AttributeName("Diameter"), BS.Descriptor.Name);
		}
    }
}
