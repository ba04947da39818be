/*
 * Checks that the stored LGSCorrected value of a SolidsAnalysisFMW is no greater than
 * SolidsContent on the MudProperties two owner levels up. A null LGSCorrected passes. A data
 * source of another type, or a missing owner, makes Check throw BRCantBeApliedException.
 * GetMessage uses the rule's Name as the format string.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using CalcLibrary;
using DataModel;

namespace DataModel.BusinessRules
{
    [RealisationOf("BR_SAFMW_LGSCorrected_CantGreater_RetortSolids")]
    public class BR_SAFMW_LGSCorrected_CantGreater_RetortSolids : CustomBusinessRule
    {
        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            SolidsAnalysisFMW dataSource = aDataSource as SolidsAnalysisFMW;
            MudProperties owner = dataSource != null && dataSource.Owner != null ? dataSource.Owner.Owner : null;

            if (dataSource != null && owner != null)
                return dataSource.LGSCorrected.HasValue ? dataSource.LGSCorrected.Value <= owner.SolidsContent : true;

            throw new BRCantBeApliedException(aBusinessRule, aDataSource);
        }

        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            SolidsAnalysisFMW dataSource = aDataSource as SolidsAnalysisFMW;
            MudProperties owner = dataSource != null && dataSource.Owner != null ? dataSource.Owner.Owner : null;
            // Missing values are formatted as empty strings instead of throwing.
            return string.Format(aBusinessRule.Name, dataSource != null && dataSource.LGSCorrected.HasValue ? dataSource.GetAsString("LGSCorrected") : "", owner != null ? owner.GetAsString("SolidsContent") : "");
        }
    }
}
