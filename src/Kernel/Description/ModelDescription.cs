using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using Kernel.Data;

namespace Kernel.Description
{
    /// <summary>
    /// The model description read from the XML file: object types, root lists, business rules,
    /// domains and unit systems, plus the [RealisationOf] classes bound to their codes.
    /// </summary>
    public class ModelDescription
    {
        private Dictionary<string, Entity> m_Entities = new Dictionary<string, Entity>();
        private Dictionary<string, RelationShip> m_Lists = new Dictionary<string, RelationShip>();
        private Dictionary<string, BusinessRule> m_BusinessRules = new Dictionary<string, BusinessRule>();
        private Dictionary<long, Domain> m_Domains = new Dictionary<long, Domain>();
        private Dictionary<string, Type> m_Realisations = new Dictionary<string, Type>();
        private long m_BaseSystemID;
        private long m_CurrentSystemID;

        /// <summary>Code of the built-in type of measures, units and domains.</summary>
        public const string cMeasure = "Measure", cMeasureUnit = "MeasureUnit", cDomain = "Domain",
            cMeasures = "Measures", cDomains = "Domains", cMeasureUnits = "Measure_MeasureUnits";

        public Dictionary<string, BusinessRule> BusinessRules { get { return m_BusinessRules; } }
        public Dictionary<long, Domain> Domains { get { return m_Domains; } }
        public IEnumerable<RelationShip> Lists { get { return m_Lists.Values; } }
        public long BaseSystemID { get { return m_BaseSystemID; } }
        public long CurrentSystemID { get { return m_CurrentSystemID; } }

        public Entity GetEntity(string aCode)
        {
            Entity res;
            if (!m_Entities.TryGetValue(aCode, out res))
                throw new KeyNotFoundException(string.Format("Object type '{0}' is not described.", aCode));
            return res;
        }

        public Domain GetDomain(long aID)
        {
            Domain res;
            if (!m_Domains.TryGetValue(aID, out res))
                throw new KeyNotFoundException(string.Format("Domain {0} is not described.", aID));
            return res;
        }

        /// <summary>
        /// Class bound to a code by [RealisationOf], or null.
        /// </summary>
        public Type GetRealisation(string aCode)
        {
            Type res;
            // Null, not an exception, when no class carries the code.
            return m_Realisations.TryGetValue(aCode, out res) ? res : null;
        }

        #region Loading

        /// <summary>
        /// Reads the description; aUnitSystems receives (id, name) of every unit system.
        /// </summary>
        public ModelDescription(XmlElement aRoot, List<KeyValuePair<long, string>> aUnitSystems)
        {
            string asmName = aRoot.GetAttribute("assembly");
            // An empty assembly attribute skips loading; the load must come before
            // FindRealisations so that assembly's classes get bound.
            if (asmName != string.Empty) Assembly.Load(asmName);
            FindRealisations();

            XmlElement uss = aRoot["UnitSystems"];
            // Unit systems go to the caller's list; this object keeps only the base and current
            // ids.
            foreach (XmlElement us in Elements(uss, "UnitSystem"))
                aUnitSystems.Add(new KeyValuePair<long, string>(Id(us), us.GetAttribute("name")));
            // UnitSystems and its base attribute are required: Elements accepts a null element but
            // uss.GetAttribute does not, and long.Parse throws on a missing value. current falls
            // back to base.
            m_BaseSystemID = long.Parse(uss.GetAttribute("base"), CultureInfo.InvariantCulture);
            m_CurrentSystemID = uss.HasAttribute("current") ? long.Parse(uss.GetAttribute("current"), CultureInfo.InvariantCulture) : m_BaseSystemID;

            // Domains are read before types because attributes look up their domain by id through
            // GetDomain.
            foreach (XmlElement d in Elements(aRoot["Domains"], "Domain"))
            {
                Domain domain = new Domain(Id(d), d.GetAttribute("name"));
                foreach (XmlElement u in Elements(d, "Unit"))
                    domain.SetUnit(long.Parse(u.GetAttribute("system"), CultureInfo.InvariantCulture), long.Parse(u.GetAttribute("mu"), CultureInfo.InvariantCulture));
                // Dictionary.Add throws on a repeated domain id.
                m_Domains.Add(domain.ID, domain);
            }

            // Rules are read before types and lists, which look up their Rule codes through
            // GetBusinessRule.
            foreach (XmlElement br in Elements(aRoot["BusinessRules"], "BusinessRule"))
            {
                string code = br.GetAttribute("code");
                Type t = GetRealisation(code);
                // A class bound to the code that is not a CustomBusinessRule is dropped, and the
                // rule gets no class.
                if (t != null && !typeof(CustomBusinessRule).IsAssignableFrom(t)) t = null;
                m_BusinessRules.Add(code, new BusinessRule(code, br.GetAttribute("name"), t));
            }

            // Built-in types go in first, so an XML type coded Measure, MeasureUnit or Domain
            // throws a duplicate-key exception.
            AddBuiltInTypes();
            foreach (XmlElement t in Elements(aRoot["Types"], "Type"))
                ReadEntity(t);

            XmlElement lists = aRoot["Lists"];
            // Lists may be absent; Domains, BusinessRules and Types may be too, since Elements
            // yields nothing for a null parent.
            if (lists != null)
                foreach (XmlNode n in lists.ChildNodes)
                {
                    XmlElement l = n as XmlElement;
                    // Comments and text nodes are skipped; any element name other than CalcList
                    // makes a Childs list.
                    if (l == null) continue;
                    RelationShip rs = new RelationShip(l.GetAttribute("code"), l.GetAttribute("name"),
                        l.Name == "CalcList" ? RelationShipKind.CalcChilds : RelationShipKind.Childs, l.GetAttribute("item"), null, -1);
                    ReadRules(l, rs.AttachedBusinessRules);
                    m_Lists.Add(rs.Code, rs);
                }

            // Resolving waits until every type is read, so links and lists may name types declared
            // later in the file.
            foreach (Entity e in m_Entities.Values)
                foreach (RelationShip rs in e.RelationShips) rs.Resolve(this);
            foreach (RelationShip rs in m_Lists.Values) rs.Resolve(this);
        }

        /// <summary>
        /// Measures, measure units and domains are objects too, in the lists "Measures" and "Domains".
        /// </summary>
        private void AddBuiltInTypes()
        {
            Entity measure = new Entity(cMeasure, "Measure");
            measure.Attributes.Add(new Attribute(0, "Name", "Name", AttributeType.String, null, false, false, null));
            // Units are children of their measure, under the code Measure_MeasureUnits.
            measure.Add(new RelationShip(cMeasureUnits, "Measure units", RelationShipKind.Childs, cMeasureUnit, null, -1));
            // A measure unit adds Abbreviaty, Factor defaulting to 1 and Offset defaulting to 0 to
            // the Name every built-in type has.
            Entity mu = new Entity(cMeasureUnit, "Measure unit");
            mu.Attributes.Add(new Attribute(0, "Name", "Name", AttributeType.String, null, false, false, null));
            mu.Attributes.Add(new Attribute(1, "Abbreviaty", "Abbreviation", AttributeType.String, null, false, false, null));
            mu.Attributes.Add(new Attribute(2, "Factor", "Factor", AttributeType.Double, null, false, false, "1"));
            mu.Attributes.Add(new Attribute(3, "Offset", "Offset", AttributeType.Double, null, false, false, "0"));
            Entity domain = new Entity(cDomain, "Domain");
            domain.Attributes.Add(new Attribute(0, "Name", "Name", AttributeType.String, null, false, false, null));
            foreach (Entity e in new Entity[] { measure, mu, domain }) m_Entities.Add(e.Code, e);
            // Root lists under the constant codes, so code can find them as cMeasures and
            // cDomains.
            m_Lists.Add(cMeasures, new RelationShip(cMeasures, "Measures", RelationShipKind.Childs, cMeasure, null, -1));
            m_Lists.Add(cDomains, new RelationShip(cDomains, "Domains", RelationShipKind.Childs, cDomain, null, -1));
        }

        private void ReadEntity(XmlElement aType)
        {
            Entity e = new Entity(aType.GetAttribute("code"), aType.GetAttribute("name"));
            int links = 0;
            foreach (XmlNode n in aType.ChildNodes)
            {
                XmlElement x = n as XmlElement;
                if (x == null) continue;
                // Element names other than these cases are skipped.
                switch (x.Name)
                {
                    case "Attribute":
                        string dom = x.GetAttribute("domain");
                        // The index is the count so far, so attributes number 0, 1, 2 in file
                        // order. The type name is matched ignoring case, and an unknown name
                        // throws.
                        Attribute a = new Attribute(e.Attributes.Count, x.GetAttribute("code"), x.GetAttribute("name"),
                            (AttributeType)Enum.Parse(typeof(AttributeType), x.GetAttribute("type"), true),
                            dom == string.Empty ? null : GetDomain(long.Parse(dom, CultureInfo.InvariantCulture)),
                            x.GetAttribute("calculated") == "true", x.GetAttribute("key") == "true",
                            x.HasAttribute("default") ? x.GetAttribute("default") : null);
                        // byte.Parse throws for a value id outside 0 to 255.
                        foreach (XmlElement v in Elements(x, "Value"))
                            a.ValueList[byte.Parse(v.GetAttribute("id"), CultureInfo.InvariantCulture)] = v.GetAttribute("label");
                        ReadRules(x, a.AttachedBusinessRules);
                        e.Attributes.Add(a);
                        break;
                    case "Link":
                    case "Childs":
                    case "CalcChilds":
                        RelationShipKind kind = x.Name == "Link" ? RelationShipKind.Link
                            : x.Name == "Childs" ? RelationShipKind.Childs : RelationShipKind.CalcChilds;
                        // links++ numbers Link elements only, 0, 1, 2 in file order; Childs and
                        // CalcChilds get -1.
                        RelationShip rs = new RelationShip(x.GetAttribute("code"), x.GetAttribute("name"), kind,
                            kind == RelationShipKind.Link ? x.GetAttribute("target") : x.GetAttribute("item"),
                            x.GetAttribute("list"), kind == RelationShipKind.Link ? links++ : -1);
                        // single counts only on Childs; on Link or CalcChilds it is ignored.
                        rs.Single = kind == RelationShipKind.Childs && x.GetAttribute("single") == "true";
                        ReadRules(x, rs.AttachedBusinessRules);
                        e.Add(rs);
                        break;
                    // The code must already be in BusinessRules, or GetBusinessRule throws.
                    case "Rule":
                        e.AttachedBusinessRules.Add(GetBusinessRule(x.GetAttribute("code")));
                        break;
                }
            }
            // A repeated type code throws here, after the whole type has been read.
            m_Entities.Add(e.Code, e);
        }

        private void ReadRules(XmlElement aElement, AttachedBusinessRules aRules)
        {
            foreach (XmlElement r in Elements(aElement, "Rule"))
                aRules.Add(GetBusinessRule(r.GetAttribute("code")));
        }

        private BusinessRule GetBusinessRule(string aCode)
        {
            BusinessRule res;
            if (!m_BusinessRules.TryGetValue(aCode, out res))
                throw new KeyNotFoundException(string.Format("Business rule '{0}' is not described.", aCode));
            return res;
        }

        /// <summary>
        /// Binds codes to the [RealisationOf] classes of every loaded assembly that uses the kernel.
        /// </summary>
        private void FindRealisations()
        {
            Assembly kernel = typeof(ModelDescription).Assembly;
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                // GetReferencedAssemblies lists direct references only, so an assembly that
                // reaches the kernel through another one is skipped.
                if (asm != kernel && !asm.GetReferencedAssemblies().Any(n => n.Name == kernel.GetName().Name))
                    continue;
                Type[] types;
                try { types = asm.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (Type t in types)
                    foreach (RealisationOfAttribute r in t.GetCustomAttributes(typeof(RealisationOfAttribute), false))
                        m_Realisations[r.Code] = t;
            }
        }

        internal static IEnumerable<XmlElement> Elements(XmlElement aParent, string aName)
        {
            // A missing parent yields an empty sequence, which lets whole sections be left out.
            if (aParent == null) yield break;
            foreach (XmlNode n in aParent.ChildNodes)
                if (n is XmlElement && n.Name == aName) yield return (XmlElement)n;
        }

        internal static long Id(XmlElement aElement)
        {
            // Invariant culture, so ids parse the same under any machine locale; a missing id
            // throws.
            return long.Parse(aElement.GetAttribute("id"), CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
