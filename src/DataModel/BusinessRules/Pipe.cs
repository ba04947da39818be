/*
 * Validates pipe diameters. BR_Pipe resolves the data source to a Pipe, either directly or through
 * a DMLink it owns, and calls the overridable DoCheck and DoGetMessage. The three concrete rules
 * require the outer diameter to exceed the inner one and both diameters to be positive.
 */
using System;
using Kernel.Data;
using Kernel.Description;
using Kernel;

namespace DataModel.BusinessRules
{
    public class BR_Pipe : CustomBusinessRule
    {
        public virtual bool DoCheck(Pipe P)
        {
            return true;
        }

        public virtual string DoGetMessage(string brName, Pipe P)
        {
            return "";
        }

        /// <summary>
        /// A source resolving to no Pipe raises BRCantBeApliedException, whereas GetMessage passes
        /// null on to the override.
        /// </summary>
        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            Pipe P = aDataSource as Pipe;
            P = (P == null && aDataSource is DMLink) ? (aDataSource as DMLink).Owner as Pipe : P;

            if (P != null)
                return DoCheck(P);
            else
                throw new BRCantBeApliedException(aBusinessRule, aDataSource);
        }

        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            Pipe P = aDataSource as Pipe;
            P = (P == null && aDataSource is DMLink) ? (aDataSource as DMLink).Owner as Pipe : P;

            return DoGetMessage(((CustomDescription)aBusinessRule).Name, P);
        }
    }

    [RealisationOf("BR_Pipe_ODmGreaterThanIDm")]
    public class BR_Pipe_ODmGreaterThanIDm : BR_Pipe
    {
        /// <summary>
        /// A non-positive ODm passes here and is left to BR_Pipe_ODm_GreaterThanZero; otherwise ODm
        /// must be strictly larger, so ODm 5 with IDm 4.276 passes and equal values fail.
        /// </summary>
        public override bool DoCheck(Pipe P)
        {
            return
                P.sODm <= 0 ||
                P.sODm > P.sIDm;
        }

        public override string DoGetMessage(string brName, Pipe P)
        {
            // The rule name isn't used; the fixed text names the pipe's descriptor and the two
            // attribute names.
            return String.Format("[{0}].[{1}] should be greate than [{0}].[{2}]",
                P.Descriptor.Name, P.AttributeName("ODm"), P.AttributeName("IDm"));
        }
    }

    [RealisationOf("BR_Pipe_ODm_GreaterThanZero")]
    public class BR_Pipe_ODm_GreaterThanZero : BR_Pipe
    {
        public override bool DoCheck(Pipe P)
        {
            return P.sODm > 0;
        }

        public override string DoGetMessage(string brName, Pipe P)
        {
            // The message comes from the out-of-bounds exception helper, given the ODm attribute
            // and the bound 0.0.
            return ObjectValueOutOfBoundsException.GetMessage(P, P.Attribute("ODm"), 0.0, null, BoundsRules.Must, true);
        }
    }

    [RealisationOf("BR_Pipe_IDm_GreaterThanZero")]
    public class BR_Pipe_IDm_GreaterThanZero : BR_Pipe
    {
        public override bool DoCheck(Pipe P)
        {
            return P.sIDm > 0;
        }

        public override string DoGetMessage(string brName, Pipe P)
        {
            return ObjectValueOutOfBoundsException.GetMessage(P, P.Attribute("IDm"), 0.0, null, BoundsRules.Must, true);
        }
    }
}
