/*
 * Checks the lower and upper bounds of an attribute range against the design range that the owning
 * actual interval holds for the same mud attribute. IsApplicable limits the rule to
 * MudAttributeRange children and to the LowerBound and UpperBound attributes. Check finds the
 * design range by the mud attribute's ID and passes when either side has nothing to compare.
 * GetMessage builds its text from that design range's representation.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.BusinessRules {
    [RealisationOf("BR_AI_InDesignRange")]
    public class BR_AI_InDesignRange : CustomBusinessRule, IChildAttributeBR {
        #region IChildAttributeBR Members

        public bool IsApplicable(DMObject aObject, DMObject aChild, Kernel.Description.Attribute aAttribute) {
            return aChild is MudAttributeRange && 
                    (aAttribute.Code.Equals("LowerBound") || aAttribute.Code.Equals("UpperBound"));
        }

        public bool Check(DMObject aObject, DMObject aChild, Kernel.Description.Attribute aAttribute) {
            MudAttributeRange range = aChild as MudAttributeRange;
            if (range.MudAttribute == null) return true;
            ActualInterval owner = aObject as ActualInterval;
            MudAttributeRange design = owner.GetAttributeRange(range.MudAttribute.ID);
            if( design == null )
                return true;
            
            // The bound is read with GetValue(aAttribute, true), and the design range alone
            // decides whether that value is acceptable.
            return design.Check(range.GetValue(aAttribute, true));
        }

        public string GetMessage(Kernel.Description.BusinessRule aBR, DMObject aObject, DMObject aChild, Kernel.Description.Attribute aAttribute) {
            ActualInterval owner = aObject as ActualInterval;
            MudAttributeRange range = aChild as MudAttributeRange;
            // The design range is looked up the same way Check does, so the message shows the
            // range the value failed against.
            string represenation = owner.GetAttributeRange(range.MudAttribute.ID).GetRepresentation();
            return String.Format("Value must be {0}", represenation);
        }

        #endregion

    }
}
