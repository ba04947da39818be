using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Kernel.Data;

namespace Kernel.Description
{
    /// <summary>
    /// Base of every descriptor of the model description: a code and a display name.
    /// </summary>
    public class CustomDescription
    {
        private string m_Code;
        private string m_Name;

        public string Code { get { return m_Code; } }
        public string Name { get { return m_Name; } }

        public override string ToString()
        {
            return m_Name;
        }

        public CustomDescription(string aCode, string aName)
        {
            m_Code = aCode;
            m_Name = string.IsNullOrEmpty(aName) ? aCode : aName;
        }
    }

    /// <summary>
    /// Value types an attribute can hold.
    /// </summary>
    public enum AttributeType { String, Double, Int, Byte, Bool, DateTime, TimeSpan, Image, File }

    /// <summary>
    /// Attribute of an object type. Its source value is kept in the base unit of its domain.
    /// </summary>
    public class Attribute : CustomDescription
    {
        private int m_Index;
        private AttributeType m_ValueType;
        private Domain m_Domain;
        private bool m_Calculated;
        private bool m_Key;
        private object m_Default;
        private Dictionary<byte, string> m_ValueList = new Dictionary<byte, string>();
        private AttachedBusinessRules m_AttachedBusinessRules = new AttachedBusinessRules();

        public int Index { get { return m_Index; } }
        public AttributeType ValueType { get { return m_ValueType; } }
        public Domain Domain { get { return m_Domain; } }
        public bool Calculated { get { return m_Calculated; } }
        public bool Key { get { return m_Key; } }
        /// <summary>Source value given to a new object.</summary>
        public object Default { get { return m_Default; } }
        /// <summary>Labels of a byte enumeration.</summary>
        public Dictionary<byte, string> ValueList { get { return m_ValueList; } }
        public AttachedBusinessRules AttachedBusinessRules { get { return m_AttachedBusinessRules; } }

        /// <summary>
        /// Measure unit of the attribute's domain in the data manager's unit system (null without a domain).
        /// </summary>
        public MeasureUnit GetMeasureUnit(DataManager aDataManager)
        {
            return m_Domain == null ? null : aDataManager.GetDomainMeasureUnit(m_Domain.ID) as MeasureUnit;
        }

        /// <summary>
        /// "Name (unit)", or the bare name when the attribute has no domain.
        /// </summary>
        public string GetNameWithMU(DataManager aDataManager)
        {
            MeasureUnit mu = GetMeasureUnit(aDataManager);
            return mu == null ? Name : string.Format("{0} ({1})", Name, mu.Abbreviaty);
        }

        /// <summary>
        /// Turns any value into the stored type of the attribute (null stays null).
        /// </summary>
        public object ToValueType(object aValue)
        {
            if (aValue == null || aValue is DBNull) return null;
            if (aValue is string && m_ValueType != AttributeType.String)
                return Parse((string)aValue);
            switch (m_ValueType)
            {
                case AttributeType.String: return aValue.ToString();
                case AttributeType.Double: return Convert.ToDouble(aValue, CultureInfo.InvariantCulture);
                case AttributeType.Int: return Convert.ToInt32(aValue, CultureInfo.InvariantCulture);
                case AttributeType.Byte: return Convert.ToByte(aValue, CultureInfo.InvariantCulture);
                case AttributeType.Bool: return Convert.ToBoolean(aValue, CultureInfo.InvariantCulture);
                case AttributeType.DateTime: return Convert.ToDateTime(aValue, CultureInfo.InvariantCulture);
                default: return aValue;
            }
        }

        /// <summary>
        /// Parses a value written in the model description (invariant culture).
        /// </summary>
        public object Parse(string aText)
        {
            if (aText == null) return null;
            CultureInfo ci = CultureInfo.InvariantCulture;
            switch (m_ValueType)
            {
                case AttributeType.String: return aText;
                case AttributeType.Double: return double.Parse(aText, ci);
                case AttributeType.Int: return int.Parse(aText, ci);
                case AttributeType.Byte: return byte.Parse(aText, ci);
                case AttributeType.Bool: return bool.Parse(aText);
                case AttributeType.DateTime: return DateTime.Parse(aText, ci);
                case AttributeType.TimeSpan: return TimeSpan.Parse(aText, ci);
                default: throw new FormatException(string.Format("Attribute '{0}' can't be given as text.", Code));
            }
        }

        public Attribute(int aIndex, string aCode, string aName, AttributeType aValueType,
            Domain aDomain, bool aCalculated, bool aKey, string aDefault)
            : base(aCode, aName)
        {
            m_Index = aIndex;
            m_ValueType = aValueType;
            m_Domain = aDomain;
            m_Calculated = aCalculated;
            m_Key = aKey;
            m_Default = Parse(aDefault);
        }
    }

    /// <summary>
    /// Attributes of an object type, by code or by index.
    /// </summary>
    public class AttributeList : IEnumerable<Attribute>
    {
        private string m_EntityCode;
        private List<Attribute> m_Items = new List<Attribute>();
        private Dictionary<string, Attribute> m_ByCode = new Dictionary<string, Attribute>();

        public int Count { get { return m_Items.Count; } }
        public Attribute this[int aIndex] { get { return m_Items[aIndex]; } }

        public Attribute this[string aCode]
        {
            get
            {
                Attribute res;
                if (!m_ByCode.TryGetValue(aCode, out res))
                    throw new KeyNotFoundException(string.Format("Attribute '{0}' is not described for '{1}'.", aCode, m_EntityCode));
                return res;
            }
        }

        public bool Contains(string aCode)
        {
            return m_ByCode.ContainsKey(aCode);
        }

        internal void Add(Attribute aAttribute)
        {
            m_Items.Add(aAttribute);
            m_ByCode[aAttribute.Code] = aAttribute;
        }

        public IEnumerator<Attribute> GetEnumerator() { return m_Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return m_Items.GetEnumerator(); }

        public AttributeList(string aEntityCode)
        {
            m_EntityCode = aEntityCode;
        }
    }

    /// <summary>
    /// Kind of a relationship.
    /// </summary>
    public enum RelationShipKind { Link, Childs, CalcChilds }

    /// <summary>
    /// Relationship of an object type, or a root list: a link to one object,
    /// an owned child list or a calculated child list.
    /// </summary>
    public class RelationShip : CustomDescription
    {
        private string m_EntityCode;
        private Entity m_Entity;
        private RelationShipKind m_Kind;
        private string m_ListCode;
        private int m_Index;
        private bool m_Single;
        private AttachedBusinessRules m_AttachedBusinessRules = new AttachedBusinessRules();

        /// <summary>Item type of a list, target type of a link (may be null for a link).</summary>
        public Entity Entity { get { return m_Entity; } }
        public RelationShipKind Kind { get { return m_Kind; } }
        /// <summary>Root list giving the candidates of a link.</summary>
        public string ListCode { get { return m_ListCode; } }
        /// <summary>Position among the links of the owner type.</summary>
        public int Index { get { return m_Index; } }
        /// <summary>Owned list holding exactly one object, created with its owner.</summary>
        public bool Single { get { return m_Single; } internal set { m_Single = value; } }
        public AttachedBusinessRules AttachedBusinessRules { get { return m_AttachedBusinessRules; } }

        internal void Resolve(ModelDescription aModel)
        {
            if (!string.IsNullOrEmpty(m_EntityCode))
                m_Entity = aModel.GetEntity(m_EntityCode);
        }

        public RelationShip(string aCode, string aName, RelationShipKind aKind,
            string aEntityCode, string aListCode, int aIndex)
            : base(aCode, aName)
        {
            m_Kind = aKind;
            m_EntityCode = aEntityCode;
            m_ListCode = aListCode;
            m_Index = aIndex;
        }
    }

    /// <summary>
    /// Object type: attributes, relationships and attached business rules.
    /// </summary>
    public class Entity : CustomDescription
    {
        private AttributeList m_Attributes;
        private List<RelationShip> m_RelationShips = new List<RelationShip>();
        private List<RelationShip> m_Links = new List<RelationShip>();
        private AttachedBusinessRules m_AttachedBusinessRules = new AttachedBusinessRules();

        public AttributeList Attributes { get { return m_Attributes; } }
        public IList<RelationShip> RelationShips { get { return m_RelationShips; } }
        /// <summary>Links in the order of the description (GetLink(int)).</summary>
        public IList<RelationShip> Links { get { return m_Links; } }
        public AttachedBusinessRules AttachedBusinessRules { get { return m_AttachedBusinessRules; } }

        public RelationShip GetRS(string aCode)
        {
            RelationShip rs = FindRS(aCode);
            if (rs == null)
                throw new KeyNotFoundException(string.Format("Relationship '{0}' is not described for '{1}'.", aCode, Code));
            return rs;
        }

        public RelationShip FindRS(string aCode)
        {
            return m_RelationShips.Find(rs => rs.Code == aCode);
        }

        internal void Add(RelationShip aRS)
        {
            m_RelationShips.Add(aRS);
            if (aRS.Kind == RelationShipKind.Link) m_Links.Add(aRS);
        }

        public Entity(string aCode, string aName) : base(aCode, aName)
        {
            m_Attributes = new AttributeList(aCode);
        }
    }

    /// <summary>
    /// A business rule attached to a type, an attribute, a relationship or a list.
    /// </summary>
    public class AttachedBusinessRule
    {
        private BusinessRule m_BusinessRule;

        public BusinessRule BusinessRule { get { return m_BusinessRule; } }

        public AttachedBusinessRule(BusinessRule aBusinessRule)
        {
            m_BusinessRule = aBusinessRule;
        }
    }

    /// <summary>
    /// Rules attached to one descriptor, in description order; indexed by rule code.
    /// </summary>
    public class AttachedBusinessRules : IEnumerable<AttachedBusinessRule>
    {
        private List<AttachedBusinessRule> m_Items = new List<AttachedBusinessRule>();

        public int Count { get { return m_Items.Count; } }

        public AttachedBusinessRule this[string aCode]
        {
            get
            {
                AttachedBusinessRule res = m_Items.Find(abr => abr.BusinessRule.Code == aCode);
                if (res == null)
                    throw new KeyNotFoundException(string.Format("Business rule '{0}' is not attached.", aCode));
                return res;
            }
        }

        internal void Add(BusinessRule aRule)
        {
            m_Items.Add(new AttachedBusinessRule(aRule));
        }

        public IEnumerator<AttachedBusinessRule> GetEnumerator() { return m_Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return m_Items.GetEnumerator(); }
    }

    /// <summary>
    /// Business rule of the model description. Its name is the message template; its realisation
    /// (the [RealisationOf] class of its code) is created once and reused.
    /// </summary>
    public class BusinessRule : CustomDescription
    {
        private Type m_RealisationType;
        private CustomBusinessRule m_Realisation;

        public CustomBusinessRule GetRealisation()
        {
            if (m_Realisation == null)
                m_Realisation = (CustomBusinessRule)Activator.CreateInstance(m_RealisationType);
            return m_Realisation;
        }

        public BusinessRule(string aCode, string aName, Type aRealisationType)
            : base(aCode, aName)
        {
            m_RealisationType = aRealisationType ?? typeof(CustomBusinessRule);
        }
    }

    /// <summary>
    /// Unit domain: the measure of a value and the measure unit it is shown in per unit system. The
    /// unit of the base system is the source unit.
    /// </summary>
    public class Domain : CustomDescription
    {
        private long m_ID;
        private Dictionary<long, long> m_Units = new Dictionary<long, long>();

        public long ID { get { return m_ID; } }

        /// <summary>
        /// Measure unit id of the domain in a unit system; a system without its own unit uses the base one.
        /// </summary>
        public long GetMeasureUnitID(long aUnitSystemID, long aBaseSystemID)
        {
            long res;
            if (m_Units.TryGetValue(aUnitSystemID, out res) || m_Units.TryGetValue(aBaseSystemID, out res))
                return res;
            return -1;
        }

        internal void SetUnit(long aUnitSystemID, long aMeasureUnitID)
        {
            m_Units[aUnitSystemID] = aMeasureUnitID;
        }

        public Domain(long aID, string aName)
            : base(aID.ToString(CultureInfo.InvariantCulture), aName)
        {
            m_ID = aID;
        }
    }
}
