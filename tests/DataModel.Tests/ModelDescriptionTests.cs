using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Xunit;

namespace DataModel.Tests
{
    /// <summary>
    /// The shipped model description (DataModel.xml beside the assembly) against the codes the mud classes realise.
    /// </summary>
    public class ModelDescriptionTests
    {
        static readonly string XmlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataModel.xml");

        [Fact]
        public void EveryRealisedCodeIsDescribed()
        {
            DataManager dm = new DataManager(XmlPath);
            // Codes of the XML's Link, Childs, CalcChilds and CalcList elements. Classes realising
            // codes of other kinds must find theirs here.
            var rsCodes = XDocument.Load(XmlPath).Descendants()
                .Where(e => e.Name == "Link" || e.Name == "Childs" || e.Name == "CalcChilds" || e.Name == "CalcList")
                .Select(e => (string)e.Attribute("code")).ToList();
            var missing = typeof(DMConstants).Assembly.GetTypes()
                .SelectMany(t => t.GetCustomAttributes(typeof(RealisationOfAttribute), false).Cast<RealisationOfAttribute>()
                    .Select(r => new { Type = t, r.Code }))
                .Where(r => typeof(CustomBusinessRule).IsAssignableFrom(r.Type) ? !dm.DataModel.BusinessRules.ContainsKey(r.Code)
                    : typeof(DMObject).IsAssignableFrom(r.Type) ? !Described(dm, r.Code)
                    : !rsCodes.Contains(r.Code))
                .Select(r => r.Type.Name + ": " + r.Code).ToList();
            // The failure lists each undescribed code as "Type: code".
            Assert.Empty(missing);
        }

        static bool Described(DataManager dm, string aCode)
        {
            // An unknown code throws KeyNotFoundException rather than returning null, so both
            // outcomes mean not described.
            try { return dm.DataModel.GetEntity(aCode) != null; }
            catch (System.Collections.Generic.KeyNotFoundException) { return false; }
        }

        [Theory]
        [InlineData("DM_PitStatuses", 3000, "Hold")]
        [InlineData("DM_Activities", 4000, "Drilling")]
        [InlineData("DM_AdditionalCharges", 4000, "Mud engineer")]
        [InlineData("DM_JobRoles", 4000, "Mud engineer")]
        [InlineData("DM_OrganizationTypes", 6000, "Supplier")]
        [InlineData("DM_ProductsGroups", 18000, "Water base fluid types")]
        [InlineData("DM_PackageTypes", 0, "None")]
        [InlineData("DM_Products", 2014, "Water influx")]
        [InlineData("DM_MudAttributes", 77000, "Gel Strength 30 min")]
        public void FixedIdRecordIsSeeded(string aList, long aID, string aName)
        {
            // These IDs are fixed, and the model must seed the named row under each one.
            DMObject o = new DataManager(XmlPath).GetObjects(aList).GetObject(aID);
            Assert.Equal(aName, o.GetAsString("Name"));
        }

        [Theory]
        [InlineData(1000, 30.48, 100.0)]        // m -> ft
        [InlineData(24000, 1198.2642731689663, 10.0)] // kg/m3 -> ppg
        [InlineData(12000, 6894.757293168361, 1000.0)] // kPa -> psi
        [InlineData(23000, 100.0, 212.0)]       // degC -> degF
        [InlineData(37000, 1.0, 0.3048)]        // cost per m -> cost per ft
        public void SourceValueConvertsToUSOilfieldUnits(long aDomain, double aSource, double aExpected)
        {
            DataManager dm = new DataManager(XmlPath);
            // The US system (2000) converts a base-unit source value to within 1e-6.
            Assert.Equal(aExpected, dm.GetUnitSystem(2000).GetValueInUS(aDomain, aSource), 6);
        }
    }
}
