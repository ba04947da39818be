using System;
using Kernel.Description;

namespace Kernel.Data
{
    /// <summary>
    /// Unit system: the measure unit each domain is shown in.
    /// </summary>
    public class UnitSystem
    {
        private DataManager m_DataManager;
        private long m_ID;
        private string m_Name;

        public long ID { get { return m_ID; } }
        public string Name { get { return m_Name; } }

        /// <summary>
        /// A source value (base units of the domain) expressed in aUS; no unit system leaves it as it is.
        /// </summary>
        public static object GetValueInUS(UnitSystem aUS, long aDomainID, object aValue)
        {
            if (aUS == null || aValue == null) return aValue;
            return aUS.GetValueInUS(aDomainID, Convert.ToDouble(aValue));
        }

        public double GetValueInUS(long aDomainID, double aValue)
        {
            MeasureUnit src = m_DataManager.GetMeasureUnit(aDomainID, m_DataManager.BaseSystemID);
            MeasureUnit mu = m_DataManager.GetMeasureUnit(aDomainID, m_ID);
            return src == null || mu == null || src == mu ? aValue : mu.FromBase(src.ToBase(aValue));
        }

        /// <summary>
        /// A value given in this unit system expressed in the base units of the domain.
        /// </summary>
        public double GetValueFromUS(long aDomainID, double aValue)
        {
            MeasureUnit src = m_DataManager.GetMeasureUnit(aDomainID, m_DataManager.BaseSystemID);
            MeasureUnit mu = m_DataManager.GetMeasureUnit(aDomainID, m_ID);
            return src == null || mu == null || src == mu ? aValue : src.FromBase(mu.ToBase(aValue));
        }

        public override string ToString()
        {
            return m_Name;
        }

        public UnitSystem(DataManager aDataManager, long aID, string aName)
        {
            m_DataManager = aDataManager;
            m_ID = aID;
            m_Name = aName;
        }
    }

    /// <summary>
    /// Measure (mass, volume, ...) with its units.
    /// </summary>
    [RealisationOf(ModelDescription.cMeasure)]
    public class Measure : DMObject
    {
        public DMObjectList MeasureUnits { get { return Childs(ModelDescription.cMeasureUnits); } }

        public Measure(DMObjectList aList) : base(aList) { }
    }

    /// <summary>
    /// Unit of a measure: reference value = value * Factor + Offset.
    /// </summary>
    [RealisationOf(ModelDescription.cMeasureUnit)]
    public class MeasureUnit : DMObject
    {
        public string Abbreviaty { get { return GetAsString("Abbreviaty"); } }
        private double Factor { get { return GetDouble("Factor", true) ?? 1; } }
        private double Offset { get { return GetDouble("Offset", true) ?? 0; } }

        public double ToBase(double aValue)
        {
            return aValue * Factor + Offset;
        }

        public double FromBase(double aValue)
        {
            return (aValue - Offset) / Factor;
        }

        public MeasureUnit(DMObjectList aList) : base(aList) { }
    }

    /// <summary>
    /// Domain as an object of the list "Domains" (a link target); _Domain is its descriptor.
    /// </summary>
    [RealisationOf(ModelDescription.cDomain)]
    public class Domain : DMObject
    {
        public Kernel.Description.Domain _Domain { get { return DataManager.DataModel.GetDomain(ID); } }

        public Domain(DMObjectList aList) : base(aList) { }
    }
}
