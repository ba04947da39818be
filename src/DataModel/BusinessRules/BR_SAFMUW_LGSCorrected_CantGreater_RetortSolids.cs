/*
 * Checks that the stored LGSCorrected value of a SolidsAnalysisFMUW is no greater than
 * SolidsContent on the MudProperties reached through its Owner and then that Owner's Owner. A null
 * LGSCorrected passes. A data source of another type, or one with a break in that owner chain,
 * makes Check throw BRCantBeApliedException. GetMessage uses the rule's Name as the format string.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using CalcLibrary;
using DataModel;

namespace DataModel.BusinessRules
{
    [RealisationOf("BR_SAFMUW_LGSCorrected_CantGreater_RetortSolids")]
    public class BR_SAFMUW_LGSCorrected_CantGreater_RetortSolids : CustomBusinessRule
    {
        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            SolidsAnalysisFMUW dataSource = aDataSource as SolidsAnalysisFMUW;
            // If either owner link is null, owner stays null, which sends Check to the throw
            // below.
            MudProperties owner = dataSource != null && dataSource.Owner != null ? dataSource.Owner.Owner : null;

            if (dataSource != null && owner != null)
                return dataSource.LGSCorrected.HasValue ? dataSource.LGSCorrected.Value <= owner.SolidsContent : true;

            throw new BRCantBeApliedException(aBusinessRule, aDataSource);
        }

        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            SolidsAnalysisFMUW dataSource = aDataSource as SolidsAnalysisFMUW;
            MudProperties owner = dataSource != null && dataSource.Owner != null ? dataSource.Owner.Owner : null;
            // {0} and {1} get the formatted values, or empty strings when a side is missing, so
            // this method never throws for a data source that Check would reject.
            return string.Format(aBusinessRule.Name, dataSource != null && dataSource.LGSCorrected.HasValue ? dataSource.GetAsString("LGSCorrected") : "", owner != null ? owner.GetAsString("SolidsContent") : "");
        }
    }


}
