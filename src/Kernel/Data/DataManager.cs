using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using Kernel.Description;

namespace Kernel.Data
{
    /// <summary>
    /// The in-memory store: the model description, the root lists with their objects, the unit
    /// systems, the modification counter and the undo log.
    /// </summary>
    public class DataManager
    {
        private ModelDescription m_DataModel;
        private Dictionary<string, DMObjectList> m_Lists = new Dictionary<string, DMObjectList>();
        private List<UnitSystem> m_UnitSystems = new List<UnitSystem>();
        private Dictionary<long, MeasureUnit> m_MeasureUnits = new Dictionary<long, MeasureUnit>();
        private UnitSystem m_UnitSystem;
        private ModificationList m_Modifications;
        private DataSource m_DataSource;
        private int m_LastModification;
        private int m_ValueModification;
        private long m_LastID;
        private int m_Calculations;
        private bool m_Loading;

        public ModelDescription DataModel { get { return m_DataModel; } }
        public DataSource DataSource { get { return m_DataSource; } }
        public ModificationList Modifications { get { return m_Modifications; } }

        /// <summary>
        /// Counter bumped by every change of the data (changes made while a list calculates do not count).
        /// </summary>
        public int LastModification { get { return m_LastModification; } }

        /// <summary>
        /// Counter bumped by every change of a value, also while a list calculates: calculated
        /// values are cached against it.
        /// </summary>
        internal int ValueModification { get { return m_ValueModification; } }

        /// <summary>
        /// Unit system of the plain (non-source) values; a change counts as a change of the data,
        /// since calculated texts show values in it.
        /// </summary>
        public UnitSystem UnitSystem
        {
            get { return m_UnitSystem; }
            set
            {
                if (m_UnitSystem == value) return;
                m_UnitSystem = value;
                Touch();
            }
        }

        public UnitSystem GetUnitSystem(long aID)
        {
            UnitSystem res = m_UnitSystems.Find(us => us.ID == aID);
            if (res == null) throw new KeyNotFoundException(string.Format("Unit system {0} is not described.", aID));
            return res;
        }

        public DMObjectList Domains { get { return GetObjects(ModelDescription.cDomains); } }
        public DMObjectList Measures { get { return GetObjects(ModelDescription.cMeasures); } }

        /// <summary>
        /// Root list by code (DM_...).
        /// </summary>
        public DMObjectList GetObjects(string aListCode)
        {
            DMObjectList res;
            if (!m_Lists.TryGetValue(aListCode, out res))
                throw new KeyNotFoundException(string.Format("List '{0}' is not described.", aListCode));
            return res;
        }

        public Domain GetDomain(long aDomainID)
        {
            return (Domain)Domains.GetObject(aDomainID);
        }

        /// <summary>
        /// Measure unit of a domain in the current unit system.
        /// </summary>
        public DMObject GetDomainMeasureUnit(long aDomainID)
        {
            return GetMeasureUnit(aDomainID, m_UnitSystem != null ? m_UnitSystem.ID : m_DataModel.BaseSystemID);
        }

        public string GetMUAbreviation(long aDomainID)
        {
            MeasureUnit mu = (MeasureUnit)GetDomainMeasureUnit(aDomainID);
            return mu == null ? string.Empty : mu.Abbreviaty;
        }

        internal MeasureUnit GetMeasureUnit(long aDomainID, long aUnitSystemID)
        {
            MeasureUnit res;
            m_MeasureUnits.TryGetValue(m_DataModel.GetDomain(aDomainID).GetMeasureUnitID(aUnitSystemID, m_DataModel.BaseSystemID), out res);
            return res;
        }

        internal long BaseSystemID { get { return m_DataModel.BaseSystemID; } }

        #region Changes

        internal void Modified(CustomModification aModification)
        {
            m_ValueModification++;
            if (m_Loading || m_Calculations > 0) return;
            m_LastModification++;
            m_Modifications.Add(aModification);
        }

        /// <summary>
        /// Changes undone from the log count as changes of the data.
        /// </summary>
        internal void Touch()
        {
            m_LastModification++;
            m_ValueModification++;
        }

        internal void BeginCalculation() { m_Calculations++; }

        internal void EndCalculation() { m_Calculations--; }

        internal long NewID()
        {
            return ++m_LastID;
        }

        #endregion

        #region Realisations

        /// <summary>
        /// Creates an object of the list's item type through its realisation (ctor (DMObjectList)).
        /// </summary>
        internal DMObject CreateObject(DMObjectList aList)
        {
            Type t = m_DataModel.GetRealisation(aList.Descriptor.Entity.Code);
            if (t == null || !typeof(DMObject).IsAssignableFrom(t)) t = typeof(DMObject);
            return (DMObject)Create(t, aList);
        }

        internal DMLink CreateLink(DMObject aOwner, RelationShip aRS)
        {
            if (aRS.Kind != RelationShipKind.Link)
                throw new ArgumentException(string.Format("'{0}' is not a link.", aRS.Code));
            Type t = m_DataModel.GetRealisation(aRS.Code);
            if (t == null || !typeof(DMLink).IsAssignableFrom(t)) t = typeof(DMLink);
            return (DMLink)Create(t, aOwner, aRS);
        }

        /// <summary>
        /// Child list of an owner (or a root list when aOwner is null); a calculated list is the
        /// realisation of its code (ctor (DataManager, DMObject, RelationShip)).
        /// </summary>
        internal DMObjectList CreateList(DMObject aOwner, RelationShip aRS)
        {
            if (aRS.Kind == RelationShipKind.Link)
                throw new ArgumentException(string.Format("'{0}' is a link, not a list.", aRS.Code));
            Type t = m_DataModel.GetRealisation(aRS.Code);
            Type baseType = aRS.Kind == RelationShipKind.CalcChilds ? typeof(DMCalcObjectList) : typeof(DMObjectList);
            if (t == null || !baseType.IsAssignableFrom(t)) t = baseType;
            return (DMObjectList)Create(t, this, aOwner, aRS);
        }

        private static object Create(Type aType, params object[] aArgs)
        {
            try
            {
                return Activator.CreateInstance(aType, aArgs);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        #endregion

        #region Loading

        /// <summary>
        /// Loads the model description (see the XML format of DataModel.xml): types, lists, rules,
        /// domains and unit systems, then the seed records.
        /// </summary>
        public DataManager(string aXmlPath)
        {
            m_Modifications = new ModificationList(this);
            XmlDocument doc = new XmlDocument();
            doc.Load(aXmlPath);
            List<KeyValuePair<long, string>> systems = new List<KeyValuePair<long, string>>();
            m_DataModel = new ModelDescription(doc.DocumentElement, systems);
            foreach (KeyValuePair<long, string> us in systems)
                m_UnitSystems.Add(new UnitSystem(this, us.Key, us.Value));
            m_UnitSystem = GetUnitSystem(m_DataModel.CurrentSystemID);

            m_Loading = true;
            foreach (RelationShip rs in m_DataModel.Lists)
                m_Lists.Add(rs.Code, CreateList(null, rs));
            List<KeyValuePair<DMLink, long>> links = new List<KeyValuePair<DMLink, long>>();
            foreach (XmlElement m in ModelDescription.Elements(doc.DocumentElement["Measures"], "Measure"))
            {
                DMObject measure = Seed(Measures, ModelDescription.Id(m));
                measure.LoadValue("Name", m.GetAttribute("name"));
                foreach (XmlElement u in ModelDescription.Elements(m, "MeasureUnit"))
                {
                    MeasureUnit mu = (MeasureUnit)Seed(measure.Childs(ModelDescription.cMeasureUnits), ModelDescription.Id(u));
                    mu.LoadValue("Name", u.GetAttribute("name"));
                    mu.LoadValue("Abbreviaty", u.GetAttribute("abbr"));
                    if (u.HasAttribute("factor")) mu.LoadValue("Factor", u.GetAttribute("factor"));
                    if (u.HasAttribute("offset")) mu.LoadValue("Offset", u.GetAttribute("offset"));
                    m_MeasureUnits.Add(mu.ID, mu);
                }
            }
            foreach (Kernel.Description.Domain d in m_DataModel.Domains.Values)
                Seed(Domains, d.ID).LoadValue("Name", d.Name);
            XmlElement data = doc.DocumentElement["Data"];
            foreach (XmlElement r in ModelDescription.Elements(data, "Record"))
                SeedRecord(GetObjects(r.GetAttribute("list")), r, links);
            foreach (KeyValuePair<DMLink, long> l in links)
                l.Key.StoreObject(FindTarget(l.Key, l.Value));
            m_Loading = false;
            m_DataSource = new DataSource(Path.GetFullPath(aXmlPath));
        }

        private DMObject Seed(DMObjectList aList, long aID)
        {
            DMObject res = CreateObject(aList);
            res.ID = aID;
            res.Status = eObjectStatus.Stored;
            aList.Insert(aList.InnerCount, res);
            m_LastID = Math.Max(m_LastID, aID);
            return res;
        }

        private void SeedRecord(DMObjectList aList, XmlElement aRecord, List<KeyValuePair<DMLink, long>> aLinks)
        {
            DMObject o = Seed(aList, ModelDescription.Id(aRecord));
            foreach (XmlNode n in aRecord.ChildNodes)
            {
                XmlElement x = n as XmlElement;
                if (x == null) continue;
                string code = x.GetAttribute("code");
                if (x.Name == "V")
                    o.LoadValue(code, x.InnerText);
                else if (x.Name == "L")
                    aLinks.Add(new KeyValuePair<DMLink, long>(o.GetLink(code), long.Parse(x.InnerText, CultureInfo.InvariantCulture)));
                else if (x.Name == "Childs")
                    foreach (XmlElement c in ModelDescription.Elements(x, "Record"))
                        SeedRecord(o.Childs(code), c, aLinks);
            }
        }

        /// <summary>
        /// Target of a seeded link: by id in the link's candidate list, else among every object of
        /// the target type.
        /// </summary>
        private DMObject FindTarget(DMLink aLink, long aID)
        {
            DMObject res = null;
            if (!string.IsNullOrEmpty(aLink.Descriptor.ListCode))
                res = GetObjects(aLink.Descriptor.ListCode).GetObject(aID);
            if (res == null && aLink.Descriptor.Entity != null)
            {
                if (aLink.Descriptor.Entity.Code == ModelDescription.cMeasureUnit)
                {
                    MeasureUnit mu;
                    m_MeasureUnits.TryGetValue(aID, out mu);
                    res = mu;
                }
                else
                    foreach (DMObjectList l in m_Lists.Values)
                        if (l.Descriptor.Entity == aLink.Descriptor.Entity && (res = l.GetObject(aID)) != null) break;
            }
            if (res == null)
                throw new KeyNotFoundException(string.Format("Object {0} for link '{1}' of '{2}' is not found.",
                    aID, aLink.Descriptor.Code, aLink.Owner.Descriptor.Code));
            return res;
        }

        #endregion
    }

    /// <summary>
    /// Where the data of a data manager come from: the model description it was loaded from.
    /// </summary>
    public class DataSource
    {
        private string m_Path;

        public string Path { get { return m_Path; } }
        public bool Connected { get { return m_Path != null; } }

        public DataSource(string aPath)
        {
            m_Path = aPath;
        }
    }
}
