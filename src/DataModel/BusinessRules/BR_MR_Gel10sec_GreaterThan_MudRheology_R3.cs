/*
 * Requires a mud sample's 10-second gel strength to exceed the R3 reading of its rheology. An
 * unset gel value passes, and a source that is not MudProperties, or has no rheology, throws
 * BRCantBeApliedException.
 */
using Kernel.Data;
using Kernel.Description;

namespace DataModel.BusinessRules
{
    [Kernel.RealisationOf( "BR_MR_Gel10sec_GreaterThan_MudRheology_R3" )]
    public class BR_MR_Gel10sec_GreaterThan_MudRheology_R3 : CustomBusinessRule
    {
        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            MudProperties mp = aDataSource as MudProperties;
            MudRheology mr = ( mp != null ) ? mp.MudRheology : null;
            if ( ( mp != null ) && ( mr != null ) )
            {
                if ( mp.GS10sec != null )
                    return mp.GS10sec.Value > mr.R3;
                return true;
            }
            else
                throw new BRCantBeApliedException( aBusinessRule, aDataSource );
        }
         
        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            MudProperties mp = aDataSource as MudProperties;
            MudRheology mr = ( mp != null ) ? mp.MudRheology : null;
            // The rule's name is the format text: {0} is the gel value, or empty when unset, and
            // {1} is R3.
            return string.Format( aBusinessRule.Name,
                                  (mp != null) && mp.GS10sec.HasValue ? mp.GS10sec.Value.ToString() : string.Empty,
                                  mr.R3.ToString()
                                   );
        }
    }
}
