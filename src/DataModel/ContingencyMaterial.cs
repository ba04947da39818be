/*
 * A contingency material line whose quantity is its Usage. Its concentration bounds take their
 * domain from the linked product. Its product, package and price links are bound to its own
 * relation names.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using Domain = Kernel.Description.Domain;
using Kernel.Messages;

namespace DataModel
{
    [RealisationOf("ContingencyMaterial")]
    public class ContingencyMaterial : ProductPackageQuantityCost
    {
        /// <summary>
        /// Checks the business rules for Usage before returning it as the quantity.
        /// </summary>
        protected override object CalcQuantity()
        {
            CheckAttributeBusinesRulles("Usage", true);
            return sUsage;
        }

        /// <summary>
        /// MinConc and MaxConc take the product's concentration domain, or null when no product is
        /// linked. Other attributes use the base domain.
        /// </summary>
        public override Domain GetDomain(Kernel.Description.Attribute aAttr)
        {
            if (aAttr.Code.Equals("MinConc") | aAttr.Code.Equals("MaxConc"))
            {
                if (Product != null) return Product.GetConcentrationDomain(Product);
                else return null;
            }
            else return base.GetDomain(aAttr);
        }

        /// <summary>
        /// sUsage takes .Value, so reading it throws when Usage is unset; the concentration bounds
        /// stay nullable.
        /// </summary>
        public double sUsage { get { return GetDouble("Usage").Value; } set { SetValue("Usage", value); } }
        public Nullable<double> sMinConc { get { return GetDouble("MinConc"); } set { SetValue("MinConc", value); } }
        public Nullable<double> sMaxConc { get { return GetDouble("MaxConc"); } set { SetValue("MaxConc", value); } }
        public override DMLink ProductLink { get { return GetLink("ContingencyMaterial_Product"); } }
        public override DMLink PackageLink { get { return GetLink("ContingencyMaterial_ProductPackage"); } }
        public override Links.PriceLink PriceLink { get { return GetLink("ContingencyMaterial_ProductPrice") as Links.PriceLink; } }


        /// <summary>
        /// Gets the concentration unit through MinConc's domain, which GetDomain makes the same as
        /// MaxConc's. Returns an empty string when the product or the domain is missing.
        /// </summary>
        public string GetConcMUAbr()
        {
            if (Product != null)
            {
                Domain domain = GetDomain(Descriptor.Attributes["MinConc"]);
                if (domain == null) return "";
                return DataManager.GetMUAbreviation(domain.ID);
            }
            else return "";
        }

        public ContingencyMaterial(DMObjectList aList) : base(aList) { }
    }
}
