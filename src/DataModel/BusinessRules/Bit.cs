/*
 * Validates a Bit. BR_Bit resolves the rule's data source, either a Bit or a DMLink owned by one,
 * and hands it to DoCheck and DoGetMessage, which each concrete rule overrides; RealisationOf ties
 * each class to a rule code. Several messages use the rule's Name as a format string filled with
 * the bit and attribute names. The rules cover mandatory fields, ordering of sizes and depths,
 * MDOut agreeing with the activity's end date, and MDIn not lying below the deepest depth already
 * reached in the same well section.
 */
using System;
using System.Collections.Generic;
using Kernel.Data;
using Kernel.Description;
using Kernel;

namespace DataModel.BusinessRules
{
    public class BR_Bit : CustomBusinessRule
    {
        /// <summary>
        /// A link source maps to the Bit that owns it; any other source that isn't a Bit gives
        /// null.
        /// </summary>
        private Bit GetBit(object ds)
        {
            return (ds is DMLink) ? ((ds as DMLink).Owner as Bit) : (ds as Bit);
        }

        /// <summary>
        /// The default passes every bit, and the default message is the rule name unchanged.
        /// </summary>
        protected virtual bool DoCheck(Bit Bit)
        {
            return true;
        }

        protected virtual string DoGetMessage(string brName, Bit Bit)
        {
            return brName;
        }

        /// <summary>
        /// A source that resolves to no Bit can't be checked, so it raises BRCantBeApliedException
        /// rather than passing or failing.
        /// </summary>
        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            Bit Bit = GetBit(aDataSource);

            if (Bit != null)
                return DoCheck(Bit);
            else
                throw new BRCantBeApliedException(aBusinessRule, aDataSource);
        }

        /// <summary>
        /// Unlike Check, a source with no Bit isn't rejected here, so the override receives null.
        /// </summary>
        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            return DoGetMessage(((CustomDescription)aBusinessRule).Name, GetBit(aDataSource));
        }
    }

    [RealisationOf("BR_Bit_BitNo_Mandatory")]
    public class BR_Bit_BitNo_Mandatory : BR_Bit
    {
        protected override bool DoCheck(Bit Bit)
        {
            // Whitespace-only bit numbers count as empty.
            return Bit.BitNo.Trim().Length > 0;
        }

        protected override string DoGetMessage(string brName, Bit Bit)
        {
            return ObjectValueIsNullException.GetMessage(Bit, "BitNo");
        }
    }

    [RealisationOf("BR_Bit_BitModel_Mandatory")]
    public class BR_Bit_BitModel_Mandatory : BR_Bit
    {
        protected override bool DoCheck(Bit Bit)
        {
            // Tests the link target itself, not a stored attribute.
            return Bit.BitModel != null;
        }

        protected override string DoGetMessage(string brName, Bit Bit)
        {
            return DMLinkIsMandatoryException.GetMessage(Bit, Bit.Descriptor.GetRS("Bit_BitModel"));
        }
    }

    [RealisationOf("BR_Bit_BitSize_Mandatory")]
    public class BR_Bit_BitSize_Mandatory : BR_Bit
    {
        protected override bool DoCheck(Bit Bit)
        {
            // Tests the stored BS attribute read with flag false, not the BitSize link.
            return (Bit.BS != null);
        }

        protected override string DoGetMessage(string brName, Bit Bit)
        {
            return ObjectValueIsNullException.GetMessage(Bit, "BS");
        }
    }

    [RealisationOf("BR_Bit_HoleSize_Mandatory")]
    public class BR_Bit_HoleSize_Mandatory : BR_Bit
    {
        protected override bool DoCheck(Bit Bit)
        {
            // Like the bit-size rule, this tests the HS attribute rather than the HoleSize link.
            return (Bit.HS != null);
        }

        protected override string DoGetMessage(string brName, Bit Bit)
        {
            return ObjectValueIsNullException.GetMessage(Bit, "HS");
        }
    }

    [RealisationOf("BR_Bit_HoleSize_NotLessBitSize")]
    public class BR_Bit_HoleSize_NotLessBitSize : BR_Bit
    {
        protected override bool DoCheck(Bit Bit)
        {
            // Passes when either size is missing, and equal sizes pass: BS 8.5 with HS 8.5 passes,
            // while HS 8 with BS 8.5 fails.
            return (Bit.sBS == null || Bit.sHS == null ) ? true : (Bit.sHS.Value >= Bit.sBS.Value);
        }

        protected override string DoGetMessage(string brName, Bit Bit)
        {
            // The rule name is the format string: {0} and {2} are the bit, {1} is the hole-size
            // attribute name and {3} the bit-size attribute name.
            return String.Format(brName, Bit, Bit.AttributeName("HS"), Bit, Bit.AttributeName("BS"));
        }
    }

    [RealisationOf("BR_Bit_MDOut_NotLessMDIn")]
    public class BR_Bit_MDOut_NotLessMDIn : BR_Bit
    {
        protected override bool DoCheck(Bit Bit)
        {
            // An open run with no MDOut, or a bit with no MDIn, passes; equal depths are allowed.
            return ( Bit.sMDOut == null || Bit.MDIn == null) ? true : Bit.sMDOut.Value >= Bit.sMDIn;
        }

        protected override string DoGetMessage(string brName, Bit Bit)
        {
            // Same argument layout as the size rule, with MDOut as {1} and MDIn as {3}.
            return String.Format(brName, Bit, Bit.AttributeName("MDOut"), Bit, Bit.AttributeName("MDIn"));
        }
    }

    [RealisationOf("BR_Bit_MDOut_MandatoryForFinishedRun")]
    public class BR_Bit_MDOut_MandatoryForFinishedRun : BR_Bit
    {
        protected override bool DoCheck(Bit Bit)
        {
            // MDOut must be set exactly when the rig activity has an end date: an ended activity
            // without MDOut fails, and so does an open one that already has MDOut. The bit must
            // have a rig activity, since it is dereferenced.
            return (Bit.RigActivity.EndDate != null && Bit.sMDOut != null) || (Bit.RigActivity.EndDate == null && Bit.sMDOut == null);
        }

        protected override string DoGetMessage(string brName, Bit Bit)
        {
            return String.Format(brName, Bit, Bit.AttributeName("MDOut"), Bit.RigActivity);
        }
    }

    [RealisationOf("BR_Bit_MDInWithinWS")]
    public class BR_Bit_MDInWithinWS : BR_Bit
    {
        /// <summary>
        /// Returns the deepest depth already reached in the bit's well section. It starts from the
        /// larger of the rig's first section length and RKB, or from the section's own top MD when
        /// the section has a parent. It then walks every earlier rig activity in the list and
        /// raises the value to each same-section bit's MDOut, or its MDIn when MDOut is unset.
        /// Example: RKB 25, first section 30, an earlier bit out at 1200 → 1200.
        /// </summary>
        private double GetBottomDepth(Bit aBit)
        {
            AWD awd = aBit.GetParent("AWD") as AWD;
            double theStartDepth = Math.Max(awd.Rig.RigFirstSection.sLength, awd.Rig.sRKB);
            if (aBit.WellSection.ParentWellSection != null)
                theStartDepth = aBit.WellSection.sTopMD;
            for (int i = aBit.RigActivity.Index - 1; i >= 0; i--)
            {
                BitRun theBitRun = (aBit.RigActivity.List[i] as RigActivity).BitRun;
                // Each earlier bit run found here is expected to carry a Bit, which is
                // dereferenced.
                if (theBitRun != null && theBitRun.Bit.WellSection == aBit.WellSection)
                {
                    double? theDepth = theBitRun.Bit.sMDOut;
                    theStartDepth = Math.Max(theDepth == null ? theBitRun.Bit.sMDIn : (double)theDepth.Value, theStartDepth);
                }
            }
            return theStartDepth;
        }

        protected override bool DoCheck(Bit Bit)
        {
            // Without a well section there is no depth window, and without MDIn no depth, so the
            // rule passes.
            if (Bit.WellSection == null || Bit.MDIn == null)
                return true;

            // With a bottom depth of 1200, MDIn 1200 passes and MDIn 1250 fails.
            return Bit.sMDIn <= GetBottomDepth(Bit);
        }

        protected override string DoGetMessage(string brName, Bit Bit)
        {
            // GetBottomDepth is computed again for the message and converted into the data
            // manager's unit system; the rule name is the format, with {0} the section name, {1}
            // the depth and {2} the depth unit abbreviation.
            return String.Format(brName, Bit.WellSection.Name,
                UnitSystem.GetValueInUS(Bit.DataManager.UnitSystem, DMConstants.domain_Depth_Length, GetBottomDepth(Bit)),
                Bit.DataManager.GetMUAbreviation(DMConstants.domain_Depth_Length));
        }
    }
}
