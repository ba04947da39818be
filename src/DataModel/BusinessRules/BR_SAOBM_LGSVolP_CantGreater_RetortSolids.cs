/*
 * Checks that the stored LGSVolP of a SolidsAnalysisOBM is no greater than SolidsContent on its
 * MudProperties. A null LGSVolP passes, and a non-matching data source or a null MudProperties
 * throws BRCantBeApliedException.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using CalcLibrary;
using DataModel;

namespace DataModel.BusinessRules
{
    [RealisationOf("BR_SAOBM_LGSVolP_CantGreater_RetortSolids")]
    public class BR_SAOBM_LGSVolP_CantGreater_RetortSolids : CustomBusinessRule
    {
        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            SolidsAnalysisOBM dataSource = aDataSource as SolidsAnalysisOBM;
            // The owning record comes from the analysis's MudProperties property, not from an
            // Owner.Owner chain.
            MudProperties owner = dataSource != null ? dataSource.MudProperties : null;

            if (dataSource != null && owner != null)
                return dataSource.LGSVolP.HasValue ? dataSource.LGSVolP.Value <= owner.SolidsContent : true;

            throw new BRCantBeApliedException(aBusinessRule, aDataSource);
        }

        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            SolidsAnalysisOBM dataSource = aDataSource as SolidsAnalysisOBM;
            MudProperties owner = dataSource != null ? dataSource.MudProperties : null;
            // Empty strings fill {0} or {1} when a value is unavailable, so building the message
            // does not throw.
            return string.Format(aBusinessRule.Name, dataSource != null && dataSource.LGSVolP.HasValue ? dataSource.GetAsString("LGSVolP") : "", owner != null ? owner.GetAsString("SolidsContent") : "");
        }
    }
}
