/*
 * Requires a depth interval to start no shallower than its parent. It passes when there is no
 * parent, and throws BRCantBeApliedException when the source is not an IDepthInterval.
 */
using Kernel.Data;
using Kernel.Description;

namespace DataModel.BusinessRules
{
    [Kernel.RealisationOf( "Top_Child_Interval")]
    public class BR_Top_Child_Interval : CustomBusinessRule
    {
        public override bool Check( BusinessRule aBusinessRule, object aDataSource )
        {
            if ( aDataSource is IDepthInterval )
            {
                // Top 1200 under a parent with Top 1000 passes, Top 900 fails, and equal tops
                // pass.
                return ((aDataSource as IDepthInterval).ParentDepthInterval == null) || ((aDataSource as IDepthInterval).Top >= (aDataSource as IDepthInterval).ParentDepthInterval.Top);
            }
            else
                throw new BRCantBeApliedException(aBusinessRule, aDataSource);
        }
         
        public override string GetMessage( BusinessRule aBusinessRule, object aDataSource )
        {
            // {0} and {2} are the two tops converted to the current unit system, {1} and {3} are
            // the interval and its parent; a parent must exist, as it does whenever Check failed.
            UnitSystem Current = ( aDataSource as DMObject).DataManager.UnitSystem;
            return string.Format( aBusinessRule.Name,
                                   UnitSystem.GetValueInUS( Current, DMConstants.domain_Depth_Length, ( aDataSource as IDepthInterval ).Top),
                                   aDataSource as IDepthInterval,
                                   UnitSystem.GetValueInUS( Current, DMConstants.domain_Depth_Length, ( aDataSource as IDepthInterval ).ParentDepthInterval.Top),
                                   ( aDataSource as IDepthInterval ).ParentDepthInterval
                                   );
        }
    }
}
