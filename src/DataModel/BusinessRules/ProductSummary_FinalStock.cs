/*
 * Requires a product summary's stock to be non-negative; any other source passes.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.BusinessRules
{
	[RealisationOf("ProductSummary_FinalStock")]
	public class ProductSummary_FinalStock : CustomBusinessRule
	{
		public override bool Check(BusinessRule aBusinessRule, object aDataSource )
		{
			return !(aDataSource is ProductSummary) || (aDataSource as ProductSummary).Stock >= 0;
		}
	}
}
