/*
 * Checks that the stored LGSVolP of a SolidsAnalysisWBMT is no greater than SolidsContent on the
 * MudProperties two owner levels up. A null LGSVolP passes. A non-matching data source or a
 * missing owner throws BRCantBeApliedException, and GetMessage formats the rule's Name with both
 * values.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using CalcLibrary;
using DataModel;

namespace DataModel.BusinessRules
{
    [RealisationOf("BR_SAWBM_LGSVolP_CantGreater_RetortSolids")]
    public class BR_SAWBM_LGSVolP_CantGreater_RetortSolids : CustomBusinessRule
    {
        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            SolidsAnalysisWBMT dataSource = aDataSource as SolidsAnalysisWBMT;
            // A null first owner short-circuits to null, so no exception is raised here.
            MudProperties owner = dataSource != null && dataSource.Owner != null ? dataSource.Owner.Owner : null;

            if (dataSource != null && owner != null)
                return dataSource.LGSVolP.HasValue ? dataSource.LGSVolP.Value <= owner.SolidsContent : true;

            throw new BRCantBeApliedException(aBusinessRule, aDataSource);
        }

        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            SolidsAnalysisWBMT dataSource = aDataSource as SolidsAnalysisWBMT;
            MudProperties owner = dataSource != null && dataSource.Owner != null ? dataSource.Owner.Owner : null;
            // Unavailable values become empty strings in the message.
            return string.Format(aBusinessRule.Name, dataSource != null && dataSource.LGSVolP.HasValue ? dataSource.GetAsString("LGSVolP") : "", owner != null ? owner.GetAsString("SolidsContent") : "");
        }
    }
}
