/*
 * Validation rules for pump models. The base class turns the data source into a PumpModel, either
 * directly or as the owner of a DMLink, and hands it to the virtual DoCheck and DoGetMessage that
 * each subclass overrides. Each subclass tests one numeric attribute and builds its message from
 * that attribute's display name, the descriptor name and the model name.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.BusinessRules
{
    public class BR_PumpModel : CustomBusinessRule
    {
        public virtual bool DoCheck(PumpModel PM)
        {return true;}

        public virtual string DoGetMessage(string brName, PumpModel PM)
        { return ""; }

        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            PumpModel PM = aDataSource as PumpModel;
            // A link source is also accepted, so the rule can run when a link of the pump model is
            // being validated; the link's owner is taken as the model.
            PM = ((PM == null) && (aDataSource is Kernel.Data.DMLink)) ? (aDataSource as Kernel.Data.DMLink).Owner as PumpModel : PM;
            // A source that resolves to no PumpModel cannot be judged, so it throws instead of
            // passing.
            if (PM != null)
                return DoCheck(PM);
            else
                throw new BRCantBeApliedException(aBusinessRule, aDataSource);

        }

        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            PumpModel PM = aDataSource as PumpModel;
            PM = ((PM == null) && (aDataSource is Kernel.Data.DMLink)) ? (aDataSource as Kernel.Data.DMLink).Owner as PumpModel : PM;
            return DoGetMessage(aBusinessRule.Name, PM);
        }
    }

    [RealisationOf("BR_PumpModel_RodDiameter_NotLessThanZero")]
    public class BR_PumpModel_RodDiameter_NotLessThanZero : BR_PumpModel
    {
        public override bool DoCheck(PumpModel PM)
        {
            // Zero passes here and only negative diameters fail.
            return PM.sRodDiameter >= 0;
        }

        public override string DoGetMessage(string brName, PumpModel PM)
        {
            return string.Format("{0} of {1} '{2}' should be not less than zero", PM.AttributeName("RodDiameter"), PM.Descriptor.Name, PM.Name);
        }
    }


    [RealisationOf("BR_PumpModel_RodDiameter_GreaterThanZero")]
    public class BR_PumpModel_RodDiameter_GreaterThanZero : BR_PumpModel
    {
        public override bool DoCheck(PumpModel PM)
        {
            // Only a double-action pump whose rod diameter is exactly 0 gets past this test. For
            // example, pa_Double with diameter 0 reaches the final comparison, and 0 > 0 returns
            // false; any other action or any non-zero diameter returns true.
            if (PM.PumpAction == null ||
                PM.PumpAction.ID != DMConstants.pa_Double ||
                PM.sRodDiameter != 0)
                return true;
            
            return PM.sRodDiameter > 0;
        }

        public override string DoGetMessage(string brName, PumpModel PM)
        {
            // Reads PumpAction's names, which DoCheck only fails on when PumpAction is set.
            return string.Format("{0} of {1} '{2}' with {3} '{4}' should be greater than zero", PM.AttributeName("RodDiameter"), PM.Descriptor.Name, PM.Name, PM.PumpAction.Descriptor.Name, PM.PumpAction.Name);
        }
    }

    [RealisationOf("BR_PumpModel_StrokeLength_GreaterThanZero")]
    public class BR_PumpModel_StrokeLength_GreaterThanZero : BR_PumpModel
    {
        public override bool DoCheck(PumpModel PM)
        {
            // Zero fails here, unlike the not-less-than-zero rod rule.
            return PM.sStrokeLength > 0;
        }

        public override string DoGetMessage(string brName, PumpModel PM)
        {
            return string.Format("{0} of {1} '{2}' should be greater than zero", PM.AttributeName("StrokeLength"), PM.Descriptor.Name, PM.Name);
        }
    }
}
