/*
 * Rule classes for a rig and for its first section. Each of the two base classes accepts either
 * the object itself or a DMLink owned by it. If neither resolves, it throws
 * BRCantBeApliedException; otherwise it routes to the overridable DoCheck and DoGetMessage hooks.
 * Concrete rules are bound to rule codes through RealisationOf and override those hooks. Every
 * first-section rule except the type check passes when its values are null or the section kind
 * makes it irrelevant.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.BusinessRules
{
    public class BR_Rig: CustomBusinessRule
    {
        /// <summary>
        /// Resolves a link to its owning rig, so a rule attached to a link attribute still checks
        /// the rig.
        /// </summary>
        private Rig GetRig(object ds)
        {
            return (ds is DMLink) ? (ds as DMLink).Owner as Rig : ds as Rig;
        }

        protected virtual bool DoCheck(Rig Rig) 
        {
            return true;  
        }
        protected virtual string DoGetMessage(string brName, Rig Rig)
        {
            return brName;
        }

        /// <summary>
        /// A null result covers both a wrong type and a link whose owner is not a Rig.
        /// </summary>
        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            Rig Rig = GetRig(aDataSource);
            if (Rig != null) return DoCheck(Rig);
            else throw new BRCantBeApliedException(aBusinessRule, aDataSource);
        }
        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            return DoGetMessage(((CustomDescription)aBusinessRule).Name, GetRig(aDataSource));
        }
    }

    public class BR_RigFirstSection: CustomBusinessRule
    {
        /// <summary>
        /// Same link-to-owner resolution as for the rig, here yielding the first section.
        /// </summary>
        private RigFirstSection GetRigFirstSection(object ds)
        {
            return (ds is DMLink) ? (ds as DMLink).Owner as RigFirstSection : ds as RigFirstSection;
        }

        protected virtual bool DoCheck(RigFirstSection RigFirstSection) 
        {
            return true;  
        }
        protected virtual string DoGetMessage(string brName, RigFirstSection RigFirstSection)
        {
            return brName;
        }

        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            RigFirstSection RigFirstSection = GetRigFirstSection(aDataSource);
            if (RigFirstSection != null) return DoCheck(RigFirstSection);
            else throw new BRCantBeApliedException(aBusinessRule, aDataSource);
        }
        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            return DoGetMessage(((CustomDescription)aBusinessRule).Name, GetRigFirstSection(aDataSource));
        }
    }


    [RealisationOf("BR_Rig_RKB_GreaterThanZero")]
    public class BR_Rig_RKB_GreaterThanZero : BR_Rig
    {
        /// <summary>
        /// A zero RKB fails, so RKB must be strictly positive.
        /// </summary>
        protected override bool DoCheck(Rig Rig)
        {
            return Rig.sRKB > 0;
        }

        protected override string DoGetMessage(string brName, Rig Rig)
        {
            // The message names the rig and the display name of its RKB attribute, and ignores the
            // rule name.
            return string.Format("The value of [{0}].[{1}] should be greate than zero", Rig, Rig.AttributeName("RKB"));
        }
    }

    [RealisationOf("BR_RigFirstSection_TypeIsNotSupported")]
    public class BR_RigFirstSection_TypeIsNotSupported : BR_RigFirstSection
    {
        /// <summary>
        /// Passes only when the rig has a type, that type has a first-section type, and the section
        /// is either a conductor or a riser; a missing rig type fails.
        /// </summary>
        protected override bool DoCheck(RigFirstSection RFS) 
        {
            return RFS.Rig.RigType != null && RFS.Rig.RigType.RigFirstSectionType != null 
                && (RFS.Rig.RigType.IsFirstSectionConductor | RFS.Rig.RigType.IsFirstSectionRiser);
        }
        protected override string DoGetMessage(string brName, RigFirstSection RFS)
        {
            // Falls back to the rule name when RigType is null, which DoCheck treats as a failure.
            if (RFS.Rig.RigType == null) return brName;
            // The message shows the rig type's descriptor code and the first-section type it
            // carries.
            return string.Format("The {0} '{1}' is not supported", RFS.Rig.RigType.Descriptor.Code, RFS.Rig.RigType.RigFirstSectionType);
        }
    }

    [RealisationOf("BR_RigFirstSection_ODmGreaterThanIDm")]
    public class BR_RigFirstSection_ODmGreaterThanIDm : BR_RigFirstSection
    {
        protected override bool DoCheck(RigFirstSection RFS)
        {
            // Example: ODm null or 0 passes here, because non-positive ODm is left to the
            // ODm_GreaterThanZero rule.
            if (RFS.sODm == null || RFS.sIDm == null || RFS.sODm <= 0) return true;
            // Example: ODm 0.5 and IDm 0.4 pass; equal diameters fail because the comparison is
            // strict.
            return RFS.sODm > RFS.sIDm;
        }
        protected override string DoGetMessage(string brName, RigFirstSection RFS)
        {
            return string.Format("[{0}].[{1}] should be greate than [{0}].[{2}]", RFS, RFS.AttributeName("ODm"), RFS.AttributeName("IDm"));
        }
    }

    [RealisationOf("BR_RigFirstSection_ODm_GreaterThanZero")]
    public class BR_RigFirstSection_ODm_GreaterThanZero : BR_RigFirstSection
    {
        protected override bool DoCheck(RigFirstSection RFS)
        {
            // A null ODm passes; whether the value is present is checked separately in
            // Rig.CheckWellGeometryAttributes.
            if (RFS.sODm == null) return true;
            return RFS.sODm > 0;
        }
        protected override string DoGetMessage(string brName, RigFirstSection RFS)
        {
            // The message is built by ObjectValueOutOfBoundsException.GetMessage for the ODm
            // attribute with 0.0 as the lower bound, null as the upper bound and the MinLowerThan
            // rule.
            return ObjectValueOutOfBoundsException.GetMessage(RFS, RFS.Attribute("ODm"), 0.0, null, BoundsRules.MinLowerThan, true);
        }
    }


    [RealisationOf("BR_RigFirstSection_IDm_GreaterThanZero")]
    public class BR_RigFirstSection_IDm_GreaterThanZero : BR_RigFirstSection
    {
        protected override bool DoCheck(RigFirstSection RFS)
        {
            // As with ODm, a null IDm passes and only a present value must be positive.
            if (RFS.sIDm == null) return true;
            return RFS.sIDm > 0;
        }
        protected override string DoGetMessage(string brName, RigFirstSection RFS)
        {
            return ObjectValueOutOfBoundsException.GetMessage(RFS, RFS.Attribute("IDm"), 0.0, null, BoundsRules.MinLowerThan, true);
        }
    }

    [RealisationOf("BR_RigFirstSection_BOPStackLengthLessRigRKB")]
    public class BR_RigFirstSection_BOPStackLengthLessRigRKB : BR_RigFirstSection
    {
        protected override bool DoCheck(RigFirstSection RFS)
        {
            // Applies only to riser sections on a rig with positive RKB. Example: RKB 25 with BOP
            // stack length 10 passes, but a stack length of 25 fails.
            if (!RFS.IsRiser || RFS.Rig.sRKB <= 0) return true;
            return RFS.Rig.sRKB > RFS.sBOPStackLength;
        }
        protected override string DoGetMessage(string brName, RigFirstSection RFS)
        {
            return string.Format("The value of [{0}].[{1}] must be less than the value of [{2}].[{3}]", RFS, RFS.AttributeName("BOPStackLength"), RFS.Rig, RFS.Rig.AttributeName("RKB"));
        }
    }

    [RealisationOf("BR_RigFirstSection_BOPStackLengthGreaterThanZero")]
    public class BR_RigFirstSection_BOPStackLengthGreaterThanZero : BR_RigFirstSection
    {
        protected override bool DoCheck(RigFirstSection RFS)
        {
            // Conductor sections skip this rule; for risers a zero stack length fails.
            if (!RFS.IsRiser) return true;
            return RFS.sBOPStackLength > 0;
        }
        protected override string DoGetMessage(string brName, RigFirstSection RFS)
        {
            return string.Format("The value of [{0}].[{1}] should be greate than zero", RFS, RFS.AttributeName("BOPStackLength"));
        }
    }

    [RealisationOf("BR_RigFirstSection_RiserLengthGreaterThanZero")]
    public class BR_RigFirstSection_RiserLengthGreaterThanZero : BR_RigFirstSection
    {
        protected override bool DoCheck(RigFirstSection RFS)
        {
            // With a riser, positive RKB and a pipe, RigFirstSection computes Length as RKB minus
            // BOP stack length. Example: RKB 25 and stack 10 give 15 and pass, while a stack of 25
            // or more fails.
            if (!RFS.IsRiser || RFS.Rig.sRKB <= 0 || RFS.Pipe == null) return true;
            return RFS.sLength > 0;
        }
        protected override string DoGetMessage(string brName, RigFirstSection RFS)
        {
            return string.Format("The value of [{0}].[{1}] should be greate than zero", RFS, RFS.AttributeName("Length"));
        }
    }
}
