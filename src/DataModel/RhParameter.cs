/*
 * Parameter object with a numeric RHValue whose domain, and so its unit, comes from the PHP_Domain
 * link.
 */
using Kernel;
using Kernel.Description;
using Kernel.Data;
using Kernel.Data.DataModelRealisations;

namespace DataModel
{
    [RealisationOf("RhParameter")]
    public class RhParameter : DMObject
    {
        #region Calc Columns
        /// <summary>
        /// Appends the unit abbreviation of the linked domain in parentheses; for example, name
        /// Density and abbreviation kg/m3 give "Density (kg/m3)". No domain, or an empty
        /// abbreviation, returns Name alone.
        /// </summary>
        public object GetNameWithMU()
        {

            string sOutput = string.Empty;
            if (Domain != null)
            {
                sOutput = DataManager.GetMUAbreviation(Domain.ID);
            }

            if (sOutput != string.Empty)
                return string.Format("{0} ({1})", Name, sOutput);
            else
                return Name;
        }
        #endregion

        #region Attributes
        public string Name
        {
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
        }

        public double? sRHValue
        {
            get { return GetDouble("RHValue", true); }
            set { SetValue("RHValue", value, true); }
        }
        #endregion

        #region Relationships
        public Kernel.Data.Domain Domain
        {
            get { return GetLink("PHP_Domain").Object as Kernel.Data.Domain; }
            set { GetLink("PHP_Domain").Object = (DMObject)value; }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Only RHValue takes the linked domain's description; every other attribute, and RHValue
        /// without a link, falls back to the base domain.
        /// </summary>
        public override Kernel.Description.Domain GetDomain(Attribute aAttr)
        {
            if ((aAttr as CustomDescription).Code.Equals("RHValue") && Domain != null)
            {
                return Domain._Domain;
            }

            return base.GetDomain(aAttr);
        }
        #endregion

        public RhParameter(DMObjectList aList) : base(aList) { }
    }
}
