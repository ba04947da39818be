using System;
using Kernel.Description;
using Attribute = Kernel.Description.Attribute;

namespace Kernel.Data
{
    /// <summary>
    /// How a value is held to its bounds; the message tells which.
    /// </summary>
    public enum BoundsRules
    {
        /// <summary>Greater than the lower bound, less than the upper.</summary>
        LessAndEqual,
        /// <summary>Not less than the lower bound, not greater than the upper.</summary>
        LessThan,
        /// <summary>Not less than the lower bound, less than the upper.</summary>
        brMinIncluded,
        /// <summary>Greater than the lower bound, not greater than the upper.</summary>
        MinLowerThan,
        /// <summary>Given, and greater than the lower bound, less than the upper.</summary>
        Must
    }

    /// <summary>
    /// Error about an object, shown to the user.
    /// </summary>
    public class ObjectCustomException : ApplicationException
    {
        private DMObject m_Object;

        public DMObject Object { get { return m_Object; } }

        /// <summary>"Type 'object'" as the messages name an object.</summary>
        internal static string Title(DMObject aObject)
        {
            string name = aObject.ToString();
            return name == aObject.Descriptor.Name || name == string.Empty ? aObject.Descriptor.Name
                : string.Format("{0} '{1}'", aObject.Descriptor.Name, name);
        }

        public ObjectCustomException(DMObject aObject, string aMessage) : base(aMessage)
        {
            m_Object = aObject;
        }
    }

    /// <summary>
    /// Error about a list.
    /// </summary>
    public class ObjectListCustomException : ApplicationException
    {
        private DMObjectList m_List;

        public DMObjectList List { get { return m_List; } }

        public ObjectListCustomException(DMObjectList aList, string aMessage, Exception aInnerException = null)
            : base(aMessage, aInnerException)
        {
            m_List = aList;
        }
    }

    /// <summary>
    /// Error about an attribute or a relationship of an object.
    /// </summary>
    public class ObjectValueCustomException : ObjectCustomException
    {
        private string m_Code;

        public string Code { get { return m_Code; } }

        public ObjectValueCustomException(DMObject aObject, string aCode, string aMessage) : base(aObject, aMessage)
        {
            m_Code = aCode;
        }
    }

    /// <summary>
    /// A relationship that must be given is empty.
    /// </summary>
    public class ObjectRSNotSpecifiedException : ObjectValueCustomException
    {
        /// <summary>
        /// Throws when the link has no object.
        /// </summary>
        public static void Check(DMLink aLink)
        {
            if (aLink.Object == null)
                throw new ObjectRSNotSpecifiedException(aLink.Owner, aLink.Descriptor.Code);
        }

        /// <summary>
        /// Throws when the link, or the child list, of that code is empty.
        /// </summary>
        public static void Check(DMObject aObject, string aRSCode)
        {
            RelationShip rs = aObject.Descriptor.GetRS(aRSCode);
            if (rs.Kind == RelationShipKind.Link ? aObject.GetLink(rs).Object == null : aObject.Childs(aRSCode).Count == 0)
                throw new ObjectRSNotSpecifiedException(aObject, aRSCode);
        }

        public ObjectRSNotSpecifiedException(DMObject aObject, string aRSCode)
            : base(aObject, aRSCode, string.Format("{0} is not specified for {1}.",
                aObject.Descriptor.GetRS(aRSCode).Name, ObjectCustomException.Title(aObject)))
        {
        }
    }

    /// <summary>
    /// A mandatory link is empty.
    /// </summary>
    public class DMLinkIsMandatoryException : ObjectValueCustomException
    {
        public static string GetMessage(DMObject aObject, RelationShip aRS)
        {
            return string.Format("{0} of {1} is mandatory.", aRS.Name, ObjectCustomException.Title(aObject));
        }

        public DMLinkIsMandatoryException(DMObject aObject, RelationShip aRS)
            : base(aObject, aRS.Code, GetMessage(aObject, aRS))
        {
        }
    }

    /// <summary>
    /// A value that must be given is empty.
    /// </summary>
    public class ObjectValueIsNullException : ObjectValueCustomException
    {
        public static string GetMessage(DMObject aObject, string aCode)
        {
            return string.Format("{0} of {1} is not specified.", aObject.Descriptor.Attributes[aCode].Name, ObjectCustomException.Title(aObject));
        }

        public static void Check(DMObject aObject, string aCode)
        {
            if (aObject.GetValue(aCode, true) == null)
                throw new ObjectValueIsNullException(aObject, aCode);
        }

        public ObjectValueIsNullException(DMObject aObject, string aCode)
            : base(aObject, aCode, GetMessage(aObject, aCode))
        {
        }
    }

    /// <summary>
    /// A value lies outside its bounds.
    /// </summary>
    public class ObjectValueOutOfBoundsException : ObjectValueCustomException
    {
        /// <summary>
        /// Message for a value held to aMin/aMax by aRule; with aSource the bounds are source
        /// values and are shown in the current unit system.
        /// </summary>
        public static string GetMessage(DMObject aObject, Attribute aAttribute, object aMin, object aMax, BoundsRules aRule, bool aSource)
        {
            string low = Bound(aObject, aAttribute, aMin, aSource), high = Bound(aObject, aAttribute, aMax, aSource);
            string res = string.Format("{0} of {1}", aAttribute.Name, ObjectCustomException.Title(aObject));
            switch (aRule)
            {
                case BoundsRules.LessThan:
                    return res + (low != null ? " can't be less than " + low : "") + (high != null ? (low != null ? " or" : "") + " greater than " + high : "") + ".";
                case BoundsRules.brMinIncluded:
                    return res + (low != null ? " must be greater than or equal to " + low : "") + (high != null ? (low != null ? " and" : " must be") + " less than " + high : "") + ".";
                case BoundsRules.MinLowerThan:
                    return res + (low != null ? " must be greater than " + low : "") + (high != null ? (low != null ? " and" : " must be") + " not greater than " + high : "") + ".";
                case BoundsRules.Must:
                    return res + " must be specified" + (low != null ? " and greater than " + low : "") + (high != null ? " and less than " + high : "") + ".";
                default:
                    return res + (low != null ? " must be greater than " + low : "") + (high != null ? (low != null ? " and" : " must be") + " less than " + high : "") + ".";
            }
        }

        private static string Bound(DMObject aObject, Attribute aAttribute, object aValue, bool aSource)
        {
            if (aValue == null) return null;
            Kernel.Description.Domain domain = aObject.GetDomain(aAttribute);
            if (!(aValue is double) || domain == null) return aValue.ToString();
            double v = aSource ? (double)UnitSystem.GetValueInUS(aObject.DataManager.UnitSystem, domain.ID, aValue) : (double)aValue;
            string mu = aObject.DataManager.GetMUAbreviation(domain.ID);
            return v.ToString("0.###") + (mu != string.Empty ? " " + mu : "");
        }

        /// <summary>
        /// Whether the source value breaks the bounds under the rule (an empty value breaks only Must).
        /// </summary>
        private static bool IsOut(double? aValue, double? aMin, double? aMax, BoundsRules aRule)
        {
            if (aValue == null) return aRule == BoundsRules.Must;
            double v = aValue.Value;
            bool minIncluded = aRule == BoundsRules.LessThan || aRule == BoundsRules.brMinIncluded;
            bool maxIncluded = aRule == BoundsRules.LessThan || aRule == BoundsRules.MinLowerThan;
            return (aMin != null && (minIncluded ? v < aMin : v <= aMin)) || (aMax != null && (maxIncluded ? v > aMax : v >= aMax));
        }

        /// <summary>
        /// Throws when the value is empty or not greater than aBound.
        /// </summary>
        public static void Check(DMObject aObject, string aCode, double aBound)
        {
            ObjectValueIsNullException.Check(aObject, aCode);
            if (IsOut(aObject.GetDouble(aCode, true), aBound, null, BoundsRules.LessAndEqual))
                throw new ObjectValueOutOfBoundsException(aObject, aCode, aBound);
        }

        public static void Check(DMObject aObject, string aCode, double aMin, double? aMax, BoundsRules aRule)
        {
            if (IsOut(aObject.GetDouble(aCode, true), aMin, aMax, aRule))
                throw new ObjectValueOutOfBoundsException(aObject, aCode, aMin, aMax, aRule);
        }

        public ObjectValueOutOfBoundsException(DMObject aObject, string aCode, double? aMin, double? aMax, BoundsRules aRule)
            : base(aObject, aCode, GetMessage(aObject, aObject.Descriptor.Attributes[aCode], aMin, aMax, aRule, true))
        {
        }

        public ObjectValueOutOfBoundsException(DMObject aObject, string aCode, double aBound)
            : this(aObject, aCode, aBound, null, BoundsRules.LessAndEqual)
        {
        }
    }

    /// <summary>
    /// Failure of the calculation of a list; the cause is the inner exception.
    /// </summary>
    public class CalcObjectListException : ObjectListCustomException
    {
        public CalcObjectListException(DMCalcObjectList aList, Exception aInnerException)
            : base(aList, aInnerException.Message, aInnerException)
        {
        }
    }
}
