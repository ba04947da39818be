/*
 * Checks rules against a product. Check and GetMessage accept either a Product or a DMLink whose
 * owner is a Product, resolve that product, and pass it to DoCheck or DoGetMessage, which
 * subclasses override. The one subclass here requires a positive specific gravity. Its message is
 * built from that attribute's display name and the product's name.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.BusinessRules
{
    public class BR_Product : CustomBusinessRule
    {
        /// <summary>
        /// The default hooks pass every product and return an empty message, so a subclass that
        /// overrides neither never fails.
        /// </summary>
        public virtual bool DoCheck(Product P) { return true; }
        public virtual string DoGetMessage(string brName, Product P) { return ""; }

        public override bool Check(BusinessRule aBusinessRule, object aDataSource)
        {
            Product lProduct = aDataSource as Product;
            // When the source is a link rather than the product itself, the link's owner is used.
            // A link whose owner is not a Product leaves lProduct null.
            lProduct = (lProduct == null && aDataSource is DMLink) ? (aDataSource as DMLink).Owner as Product : lProduct;
            if (lProduct != null)
                return DoCheck(lProduct);
            // Reached for any source that is neither a Product nor a link owned by one.
            throw new BRCantBeApliedException(aBusinessRule, aDataSource);
        }

        public override string GetMessage(BusinessRule aBusinessRule, object aDataSource)
        {
            Product lProduct = aDataSource as Product;
            lProduct = (lProduct == null && aDataSource is DMLink) ? (aDataSource as DMLink).Owner as Product : lProduct;
            // No exception is thrown here, so a source that does not resolve reaches DoGetMessage
            // as a null product.
            return DoGetMessage(aBusinessRule.Name, lProduct);
        }
    }

    [RealisationOf("BR_Product_SpecificGravity_GreaterThanZero")]
    public class BR_Product_SpecificGravity_GreaterThanZero : BR_Product
    {
        public override bool DoCheck(Product P) { return P.SpecificGravity > 0; }
        public override string DoGetMessage(string brName, Product P)
        {
            return String.Format("{0} of product '{1}' should be greater than zero", P.AttributeName("SpecificGravity"), P.Name);
        }
    }
}
