/*
 * Looks up product prices by walking up the owner chain to the nearest price source and scanning
 * its price list. Lookups match by product and package, or by product alone for aliases, and
 * return the first match. The Get variants throw when nothing matches, while the Find variants
 * return null or an empty string. GetAvailablePrices collects priced packages for every product a
 * link offers.
 */
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
using Kernel.Script;

namespace DataModel
{
  public static class ProductPriceSource
  {
    /// <summary>
    /// Ищет ближайшего родителя являющегося источником цен на продукты и пакеты продуктов
    /// </summary>
    /// <param name="aObject">Объект с которого начинается поиск</param>
    /// <returns>Найденный источник цен или null</returns>
    public static IProductPriceSource Find(DMObject aObject)
    {
      DMObject crt = aObject;
      // The starting object itself is returned when it is already a source.
      while (crt != null && !(crt is IProductPriceSource))
        crt = crt.Owner;
      return crt as IProductPriceSource;
    }

    public static ProductPrice FindProductPrice(IProductPriceSource aProductPriceSource, Product aProduct, ProductPackage aPackage)
    {
      DMObjectList ProductPrices = aProductPriceSource.ProductPrices;
      // The first entry matching both product and package wins, so any later duplicate is never
      // returned.
      foreach (ProductPrice p in ProductPrices)
        if (p.Product == aProduct && p.ProductPackage == aPackage)
          return p;
      return null;
    }
    
    public static ProductPrice GetProductPrice(IProductPriceSource aProductPriceSource, Product aProduct, ProductPackage aPackage)
    {
      ProductPrice res = FindProductPrice(aProductPriceSource, aProduct, aPackage);
      if (res == null)
        throw new ObjectCustomException(aProductPriceSource.ProductPrices.Owner, string.Format("The price for product {0} package {1} not found", aProduct, aPackage));
      return res;
    }

    public static string GetAlias(IProductPriceSource aProductPriceSource, Product aProduct)
    {
      DMObjectList ProductPrices = aProductPriceSource.ProductPrices;
      foreach (ProductPrice p in ProductPrices)
        if (p.Product == aProduct)
          return p.Name;
      throw new ObjectCustomException(ProductPrices.Owner, string.Format("Any data for product '{0}' not found", aProduct));
    }

    public static string FindAlias(IProductPriceSource aProductPriceSource, Product aProduct)
    {
      DMObjectList ProductPrices = aProductPriceSource.ProductPrices;
      foreach (ProductPrice p in ProductPrices)
        if (p.Product == aProduct)
          return p.Name;
      return string.Empty;
    }

    public static List<ProductPrice> GetAvailablePrices(IProductPackagePrice aProductPackagePrice)
    {
      List<ProductPrice> res = new List<ProductPrice>();
      // When no price source is found above the object, the result is an empty list rather than an
      // exception.
      IProductPriceSource pps = Find(aProductPackagePrice as DMObject);
      if (pps != null)
      {
        DMObject[] prds = aProductPackagePrice.ProductLink.GetVariants();
        Product pr;
        foreach (DMObject prd in prds)
        {
          pr = (Product)prd;
          foreach (ProductPackage pp in pr.Packages)
            try
            {
              // Packages without a price make GetProductPrice throw; the empty catch skips them,
              // along with any other exception raised there.
              res.Add(GetProductPrice(pps, pr, pp));
            }
            catch {}
        }
      }
      return res;
    }

  }
}
