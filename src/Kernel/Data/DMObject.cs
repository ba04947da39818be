using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Kernel.Description;
using Attribute = Kernel.Description.Attribute;

namespace Kernel.Data
{
    /// <summary>
    /// State of an object: New while it is being created and filled, then Stored.
    /// </summary>
    public enum eObjectStatus { New, Stored }

    /// <summary>
    /// Object of the store: the values of one object type, its links and child lists. Source values
    /// are kept in the base units of the attributes' domains.
    /// </summary>
    public class DMObject
    {
        private DMObjectList m_List;
        private Entity m_Descriptor;
        private long m_ID;
        private eObjectStatus m_Status = eObjectStatus.New;
        private object[] m_Values;
        private Dictionary<RelationShip, DMLink> m_Links = new Dictionary<RelationShip, DMLink>();
        private Dictionary<RelationShip, DMObjectList> m_Childs = new Dictionary<RelationShip, DMObjectList>();
        private Dictionary<int, object> m_CalcValues = new Dictionary<int, object>();
        private Dictionary<int, string> m_CalcErrors = new Dictionary<int, string>();
        private int m_CalcModification = -1;

        public DMObjectList List { get { return m_List; } }
        public DMObject Owner { get { return m_List.Owner; } }
        public int Index { get { return m_List.IndexOf(this); } }
        public long ID { get { return m_ID; } internal set { m_ID = value; } }
        public Entity Descriptor { get { return m_Descriptor; } }
        public DataManager DataManager { get { return m_List.DataManager; } }
        public eObjectStatus Status { get { return m_Status; } internal set { m_Status = value; } }
        /// <summary>Opaque reference kept for the caller.</summary>
        public object Tag { get; set; }

        #region Values

        /// <summary>
        /// Source value by attribute index. A calculated attribute X is served by the public GetX()
        /// of the realisation and cached until the data change; with aCatchError a failing
        /// calculation gives null and keeps its message as the attribute's error text.
        /// </summary>
        public virtual object GetSourceValue(int aIndex, bool aCatchError)
        {
            Attribute attr = m_Descriptor.Attributes[aIndex];
            if (!attr.Calculated)
                return m_Values[aIndex];
            if (m_CalcModification != DataManager.ValueModification)
            {
                m_CalcValues.Clear();
                m_CalcErrors.Clear();
                m_CalcModification = DataManager.ValueModification;
            }
            object res;
            if (m_CalcValues.TryGetValue(aIndex, out res))
                return res;
            string error;
            if (m_CalcErrors.TryGetValue(aIndex, out error) && aCatchError)
                return null;
            try
            {
                MethodInfo mi = GetType().GetMethod("Get" + attr.Code, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
                if (mi == null)
                    throw new ObjectValueCustomException(this, attr.Code,
                        string.Format("{0} has no calculation of '{1}'.", GetType().Name, attr.Name));
                res = CalculateSource(attr, mi.Invoke(this, null));
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                m_CalcErrors[aIndex] = inner.Message;
                if (aCatchError) return null;
                ExceptionDispatchInfo.Capture(inner).Throw();
            }
            m_CalcValues[aIndex] = res;
            return res;
        }

        public object GetSourceValue(string aCode)
        {
            return GetSourceValue(m_Descriptor.Attributes[aCode].Index, true);
        }

        /// <summary>
        /// Turns a value into the stored form of the attribute (type and normalisation).
        /// </summary>
        public virtual object CalculateSource(Attribute aAttribute, object aValue)
        {
            return aAttribute.ToValueType(aValue);
        }

        public object CalculateSource(string aCode, object aValue)
        {
            return CalculateSource(m_Descriptor.Attributes[aCode], aValue);
        }

        /// <summary>
        /// Unit domain of an attribute for this object.
        /// </summary>
        public virtual Kernel.Description.Domain GetDomain(Attribute aAttribute)
        {
            return aAttribute.Domain;
        }

        public object GetValue(Attribute aAttribute, bool aSource)
        {
            object res = GetSourceValue(aAttribute.Index, true);
            return aSource ? res : ConvertValue(aAttribute, res, true);
        }

        public object GetValue(string aCode, bool aSource)
        {
            return GetValue(m_Descriptor.Attributes[aCode], aSource);
        }

        public object GetValue(string aCode)
        {
            return GetValue(aCode, false);
        }

        public double? GetDouble(string aCode, bool aSource)
        {
            object res = GetValue(aCode, aSource);
            return res == null ? (double?)null : Convert.ToDouble(res);
        }

        public double? GetDouble(string aCode) { return GetDouble(aCode, false); }

        public int? GetInt32(string aCode, bool aSource)
        {
            object res = GetValue(aCode, aSource);
            return res == null ? (int?)null : Convert.ToInt32(res);
        }

        public byte? GetByte(string aCode, bool aSource)
        {
            object res = GetValue(aCode, aSource);
            return res == null ? (byte?)null : Convert.ToByte(res);
        }

        public bool? GetBoolean(string aCode)
        {
            object res = GetValue(aCode);
            return res == null ? (bool?)null : Convert.ToBoolean(res);
        }

        public Image GetImage(string aCode)
        {
            return GetValue(aCode) as Image;
        }

        /// <summary>
        /// Label of the current value of a byte enumeration.
        /// </summary>
        public object GetLabel(string aCode)
        {
            Attribute attr = m_Descriptor.Attributes[aCode];
            object v = GetSourceValue(attr.Index, true);
            string res;
            return v != null && attr.ValueList.TryGetValue(Convert.ToByte(v), out res) ? res : string.Empty;
        }

        /// <summary>
        /// Display text of an attribute (current units, enumeration label) or of a link.
        /// </summary>
        public string GetAsString(string aCode)
        {
            if (!m_Descriptor.Attributes.Contains(aCode))
            {
                DMObject o = GetLink(aCode).Object;
                return o == null ? string.Empty : o.ToString();
            }
            Attribute attr = m_Descriptor.Attributes[aCode];
            if (attr.ValueList.Count > 0) return (string)GetLabel(aCode);
            object v = ConvertValue(attr, GetSourceValue(attr.Index, true), true);
            if (v == null) return string.Empty;
            if (v is double) return ((double)v).ToString("0.###", CultureInfo.CurrentCulture);
            return v.ToString();
        }

        public void SetValue(string aCode, object aValue)
        {
            SetValue(aCode, aValue, false);
        }

        /// <summary>
        /// Stores a value given in base units (aSource) or in the current unit system. Rules of the
        /// attribute that check a change beforehand (IAttributeChangingBR) can refuse it.
        /// </summary>
        public void SetValue(string aCode, object aValue, bool aSource)
        {
            Attribute attr = m_Descriptor.Attributes[aCode];
            object value = attr.ToValueType(aValue);
            if (!aSource) value = ConvertValue(attr, value, false);
            value = CalculateSource(attr, value);
            object old = m_Values[attr.Index];
            if (Equals(old, value)) return;
            foreach (AttachedBusinessRule abr in attr.AttachedBusinessRules)
            {
                IAttributeChangingBR br = abr.BusinessRule.GetRealisation() as IAttributeChangingBR;
                if (br != null && !br.Check(this, attr, value))
                    throw new ObjectValueCustomException(this, aCode,
                        abr.BusinessRule.GetRealisation().GetMessage(abr.BusinessRule, this));
            }
            StoreValue(attr, value);
            OnValueChange(attr, old);
        }

        internal void StoreValue(Attribute aAttribute, object aValue)
        {
            object old = m_Values[aAttribute.Index];
            m_Values[aAttribute.Index] = aValue;
            DataManager.Modified(new ValueChanged(this, aAttribute, old));
        }

        /// <summary>
        /// Sets a source value written in the model description, without hooks.
        /// </summary>
        internal void LoadValue(string aCode, string aText)
        {
            Attribute attr = m_Descriptor.Attributes[aCode];
            m_Values[attr.Index] = attr.Parse(aText);
        }

        internal void RestoreValue(Attribute aAttribute, object aValue)
        {
            m_Values[aAttribute.Index] = aValue;
        }

        internal void InitValues()
        {
            m_Values = new object[m_Descriptor.Attributes.Count];
            foreach (Attribute a in m_Descriptor.Attributes)
                m_Values[a.Index] = a.ValueType == AttributeType.File ? new FileData(this, a) : a.Default;
        }

        /// <summary>
        /// Converts a number between base units and the current unit system through the domain.
        /// </summary>
        private object ConvertValue(Attribute aAttribute, object aValue, bool aToUS)
        {
            Kernel.Description.Domain domain = GetDomain(aAttribute);
            UnitSystem us = DataManager.UnitSystem;
            if (domain == null || aValue == null || us == null || !(aValue is double || aValue is int))
                return aValue;
            double v = Convert.ToDouble(aValue);
            v = aToUS ? us.GetValueInUS(domain.ID, v) : us.GetValueFromUS(domain.ID, v);
            return aValue is int ? (object)(int)Math.Round(v) : v;
        }

        /// <summary>
        /// Error text of an attribute or a relationship, "" when it is valid: the message of a
        /// failing rule (attribute rules, IAttributeBR rules and the owners' IChildAttributeBR
        /// rules; rules of a link or an owned list), else the failure of a calculation or the
        /// link's searching error.
        /// </summary>
        public string this[string aCode]
        {
            get
            {
                if (m_Descriptor.Attributes.Contains(aCode))
                {
                    Attribute attr = m_Descriptor.Attributes[aCode];
                    if (attr.Calculated) GetSourceValue(attr.Index, true);
                    foreach (AttachedBusinessRule abr in attr.AttachedBusinessRules)
                    {
                        CustomBusinessRule br = abr.BusinessRule.GetRealisation();
                        IAttributeBR abrAttr = br as IAttributeBR;
                        if (Failed(() => abrAttr != null ? abrAttr.Check(this, attr) : br.Check(abr.BusinessRule, this)))
                            return br.GetMessage(abr.BusinessRule, this);
                    }
                    for (DMObject o = Owner; o != null; o = o.Owner)
                        foreach (AttachedBusinessRule abr in o.Descriptor.AttachedBusinessRules)
                        {
                            IChildAttributeBR br = abr.BusinessRule.GetRealisation() as IChildAttributeBR;
                            DMObject owner = o;
                            if (br != null && br.IsApplicable(owner, this, attr) && Failed(() => br.Check(owner, this, attr)))
                                return br.GetMessage(abr.BusinessRule, owner, this, attr);
                        }
                    string error;
                    return attr.Calculated && m_CalcErrors.TryGetValue(attr.Index, out error) ? error : string.Empty;
                }
                RelationShip rs = m_Descriptor.GetRS(aCode);
                if (rs.Kind == RelationShipKind.CalcChilds) return string.Empty;
                object source = rs.Kind == RelationShipKind.Link ? (object)GetLink(rs) : Childs(aCode);
                foreach (AttachedBusinessRule abr in rs.AttachedBusinessRules)
                {
                    CustomBusinessRule br = abr.BusinessRule.GetRealisation();
                    if (Failed(() => br.Check(abr.BusinessRule, source)))
                        return br.GetMessage(abr.BusinessRule, source);
                }
                DMLink link = source as DMLink;
                return link != null && link.Object == null ? link.GetErrorObjectSearching() : string.Empty;
            }
        }

        /// <summary>
        /// A rule fails when its check returns false; a rule that does not apply does not fail.
        /// </summary>
        private static bool Failed(Func<bool> aCheck)
        {
            try { return !aCheck(); }
            catch (BRCantBeApliedException) { return false; }
        }

        #endregion

        #region Relationships

        public DMLink GetLink(RelationShip aRS)
        {
            DMLink res;
            if (!m_Links.TryGetValue(aRS, out res))
            {
                res = DataManager.CreateLink(this, aRS);
                m_Links.Add(aRS, res);
            }
            return res;
        }

        public DMLink GetLink(string aCode)
        {
            return GetLink(m_Descriptor.GetRS(aCode));
        }

        public DMLink GetLink(int aIndex)
        {
            return GetLink(m_Descriptor.Links[aIndex]);
        }

        /// <summary>
        /// Owned or calculated child list of a relationship, created on first use.
        /// </summary>
        public DMObjectList Childs(string aCode)
        {
            RelationShip rs = m_Descriptor.GetRS(aCode);
            DMObjectList res;
            if (!m_Childs.TryGetValue(rs, out res))
            {
                res = DataManager.CreateList(this, rs);
                m_Childs.Add(rs, res);
            }
            return res;
        }

        /// <summary>
        /// Nearest owner of the given type, or null.
        /// </summary>
        public DMObject GetParent(string aTypeCode)
        {
            for (DMObject o = Owner; o != null; o = o.Owner)
                if (o.Descriptor.Code == aTypeCode) return o;
            return null;
        }

        /// <summary>
        /// Owner's veto on the candidates of a link of this object or of any of its descendants.
        /// </summary>
        protected internal virtual bool CanBeUsed(DMLink aLink, DMObject aObject)
        {
            return true;
        }

        #endregion

        #region Editing

        public void Delete()
        {
            m_List.Remove(this);
        }

        /// <summary>
        /// Copies the source values as this object gives them (GetSourceValue) and the links into
        /// aTarget (matched by code), with the owned child lists when aDeep, then lets the target
        /// complete the copy.
        /// </summary>
        public void CopyTo(DMObject aTarget, bool aDeep)
        {
            foreach (Attribute a in aTarget.Descriptor.Attributes)
                if (!a.Calculated && m_Descriptor.Attributes.Contains(a.Code))
                {
                    Attribute src = m_Descriptor.Attributes[a.Code];
                    if (src.Calculated) continue;
                    object value = GetSourceValue(src.Index, true);
                    if (!Equals(aTarget.m_Values[a.Index], value))
                        aTarget.StoreValue(a, value);
                }
            foreach (RelationShip rs in aTarget.Descriptor.RelationShips)
            {
                RelationShip src = m_Descriptor.FindRS(rs.Code);
                if (src == null || src.Kind != rs.Kind) continue;
                if (rs.Kind == RelationShipKind.Link)
                    aTarget.GetLink(rs).StoreObject(GetLink(src).Object);
                else if (rs.Kind == RelationShipKind.Childs && aDeep)
                {
                    DMObjectList to = aTarget.Childs(rs.Code);
                    to.Clear();
                    foreach (DMObject child in Childs(rs.Code))
                        to.AddCopy(child, true);
                }
            }
            aTarget.CopyComplite(this);
        }

        /// <summary>
        /// Another object of the list with the same key attribute values, or null.
        /// </summary>
        public DMObject FindWithSameKey()
        {
            List<Attribute> keys = new List<Attribute>();
            foreach (Attribute a in m_Descriptor.Attributes) if (a.Key) keys.Add(a);
            if (keys.Count == 0) return null;
            foreach (DMObject o in m_List)
                if (o != this && keys.TrueForAll(a => Equals(o.GetSourceValue(a.Index, true), GetSourceValue(a.Index, true))))
                    return o;
            return null;
        }

        /// <summary>
        /// Order of objects in a list: by key attributes, then by position.
        /// </summary>
        public virtual int CompareTo(object other)
        {
            DMObject o = (DMObject)other;
            foreach (Attribute a in m_Descriptor.Attributes)
            {
                if (!a.Key) continue;
                IComparable x = GetSourceValue(a.Index, true) as IComparable;
                object y = o.GetSourceValue(a.Index, true);
                int res = x == null ? (y == null ? 0 : -1) : (y == null ? 1 : x.CompareTo(y));
                if (res != 0) return res;
            }
            return Index.CompareTo(o.Index);
        }

        protected internal virtual void InternalFillNew() { }

        protected internal virtual void InternalFillNewChild(DMObject aChild) { }

        protected internal virtual void CopyComplite(DMObject aSource) { }

        protected internal virtual void OnValueChange(Attribute aAttribute, object aOldValue) { }

        #endregion

        /// <summary>
        /// The Name attribute when the type has one, else the type name.
        /// </summary>
        public override string ToString()
        {
            return m_Descriptor.Attributes.Contains("Name") ? GetAsString("Name") : m_Descriptor.Name;
        }

        public DMObject(DMObjectList aList)
        {
            m_List = aList;
            m_Descriptor = aList.Descriptor.Entity;
            InitValues();
        }
    }
}
