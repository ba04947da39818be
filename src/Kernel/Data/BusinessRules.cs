using System;
using Kernel.Description;
using Attribute = Kernel.Description.Attribute;

namespace Kernel.Data
{
    /// <summary>
    /// Realisation of a business rule. The data source is the object, the DMLink of a relationship
    /// rule or the DMObjectList of a list rule.
    /// </summary>
    public class CustomBusinessRule
    {
        public virtual bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            return true;
        }

        /// <summary>
        /// The rule's name is its message.
        /// </summary>
        public virtual string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            return aBusinessRule.Name;
        }

        /// <summary>
        /// Whether a change of a child makes the rule worth checking again on that child.
        /// </summary>
        public virtual bool CanCheckChild(BusinessRule aBusinessRule, CustomModification aModification)
        {
            return false;
        }
    }

    /// <summary>
    /// Rule consulted before a new value is stored.
    /// </summary>
    public interface IAttributeChangingBR
    {
        bool Check(DMObject aObject, Attribute aAttribute, object aNewValue);
    }

    /// <summary>
    /// Rule attached to a type that checks attributes of its descendants.
    /// </summary>
    public interface IChildAttributeBR
    {
        bool IsApplicable(DMObject aObject, DMObject aChild, Attribute aAttribute);
        bool Check(DMObject aObject, DMObject aChild, Attribute aAttribute);
        string GetMessage(BusinessRule aBR, DMObject aObject, DMObject aChild, Attribute aAttribute);
    }

    /// <summary>
    /// One rule attached to several attributes, checked per attribute.
    /// </summary>
    public interface IAttributeBR
    {
        bool Check(DMObject aObject, Attribute aAttribute);
    }

    /// <summary>
    /// The rule does not apply to this data source.
    /// </summary>
    public class BRCantBeApliedException : Exception
    {
        public BRCantBeApliedException(BusinessRule aBusinessRule, object aDataSource)
            : base(string.Format("Business rule '{0}' can't be applied to {1}.", aBusinessRule.Code, aDataSource))
        {
        }
    }
}
