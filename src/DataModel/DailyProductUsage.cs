using System.Collections.Generic;
using Kernel;
using Kernel.Data;
namespace DataModel
{
	/**
	 * <summary>Description: Class is realisation of DM object
	 *[ProductPackagePrice][Суточное использование продуктов]=[Объект]
	 *
	 * === Attributes ===
	 *   Cost - "Cost" [Стоимость] = [Характеристика]
	 *   DailyFree - "Used Volume (L), Free" [Использованный объем(л),Бесплатно] = [Характеристика]
	 *   DailyTotal - "Used Volume (L), Total" [Использованный объем(л),Всего] = [Характеристика]
	 *   DailyWithCost - "Used Volume (L), With Cost" [Использованный объем(л), С учетом стоимости] = [Характеристика]
	 *   FromNAFree - "From NA Volume (L), Free" [Объем со склада в приемке, L,Бесплатно] = [Характеристика]
	 *   FromNATotal - "From NA Volume (L), Total" [Объем со склада в приемке, L,Всего] = [Характеристика]
	 *   FromNAWithCost - "From NA Volume (L), With Cost" [Объем со склада в приемке, L, С учетом стоимости] = [Характеристика]
	 *   Price - "Price" [Стоимость] = [Характеристика]
	 *
	 * === Relationships ===
	 *   Daily -  [Суточное использование продуктов] =>> [Нефтепромысловая операция]
	 *   Package -  [Суточное использование продуктов. Упаковка продукта] =>> [Зависимая: Суточное использование продуктов]
	 *   Product -  [Суточное использование продуктов. Продукт] =>> [Суточное использование продуктов]
	 *   Price_DailyProductUsages - [Суточное использование продуктов. Цена продукта] =>> [Зависимая: Суточное использование продуктов]   0...
	 *   FromNAFree_ProductPackages - [Использование продуктов. Объем из приемки, Бесплатно. Упаковка продукта] =>> [Зависимая: Использование продуктов]   
	 *   FromNAWithCost_ProductPackages - [Суточное использование продуктов. Объем из приемки, С учетом стоимости. Упаковка продукта] =>> [Зависимая: Суточное использование продуктов]   
	 *   DailyFree_Packages - [Суточное использование продуктов. Объем за сутки, Бесплатно. Упаковка продукта] =>> [Зависимая: Суточное использование продуктов] @100101601  
	 *   FromNATotal_ProductPackages - [Суточное использование продуктов. Объем со склада п-я, Всего. Упаковка продукта] =>> [Зависимая: Суточное использование продуктов]   
	 *   DailyWithCost_Packages - [Использование продуктов. Объем за сутки, С учетом стоимости. Упаковка продукта] =>> [Зависимая: Суточное использование продуктов]   
	 *
	 * </summary>
	 **/
	[RealisationOf("DailyProductUsage")]
	public class DailyProductUsage : ProductPackagePrice
	{
		public object GetDailyTotal()
		{
			// Each total is a plain sum of the with-cost and free amounts.
			return (object)(DailyWithCost + DailyFree);
		}

		public object GetFromNATotal()
		{
			return (object)(FromNAFree + FromNAWithCost);
		}

		public object GetCost()
		{
			// Only the with-cost volumes are charged. For example, 10 daily plus 5 from NA at a
			// price of 2 gives a cost of 30.
			return (object)ProductPackagePrice.GetCost(this, this.DailyWithCost + this.FromNAWithCost);
		}

		public object GetTotal()
		{
			// This reads the stored DailyTotal and FromNATotal attributes, not the Get methods.
			return (object)(DailyTotal + FromNATotal);
		}

		public object GetTotalFree()
		{
			return (object)(DailyFree + FromNAFree);
		}

		public object GetPrice()
		{
			return (object)ProductPackagePrice.GetPrice(this);
		}

		/// <summary>
		/// Published attribute [DailyWithCost].  Daily volume with cost in US unit system.
		/// Also supposed for with cost consumption scheme.
		/// </summary>
		public double DailyWithCost
		{
			get { return (double)GetDouble("DailyWithCost", true); }
			set { SetValue("DailyWithCost", value, true); }
		}

		/// <summary>
		/// Published attribute [DailyFree].  Daily volume without cost in US unit system.
		/// Also supposed for none cost consumption scheme.
		/// </summary>
		public double DailyFree
		{
			get { return (double)GetDouble("DailyFree", true); }
			set { SetValue("DailyFree", value, true); }
		}

		/// <summary>
		/// Published attribute [DailyTotal].  Total daily volume in US unit system.
		/// </summary>
		public double DailyTotal
		{
			get { return (double)GetDouble("DailyTotal", true); }
			set { SetValue("DailyTotal", value, true); }
		}

		/// <summary>
		/// Published attribute [FromNAWithCost].  Daily volume from previous Oil field operation with cost in US unit system.
		/// </summary>
		public double FromNAWithCost
		{
			get { return (double)GetDouble("FromNAWithCost", true); }
			set { SetValue("FromNAWithCost", value, true); }
		}

		/// <summary>
		/// Published attribute [FromNAFree].  Daily volume from previous Oil field operation without cost in US unit system.
		/// </summary>
		public double FromNAFree
		{
			get { return (double)GetDouble("FromNAFree", true); }
			set { SetValue("FromNAFree", value, true); }
		}

		/// <summary>
		/// Published attribute [FromNATotal].  Total daily volume from previous Oil field operation in US unit system.
		/// </summary>
		public double FromNATotal
		{
			get { return (double)GetDouble("FromNATotal", true); }
			set { SetValue("FromNATotal", value, true); }
		}

		/// <summary>
		/// Published attribute [_Price].  Product price in US unit system.
		/// Calculated prise for product depending on price on day.
		/// </summary>
		public double? _Price
		{
			get { return GetDouble("Price", true); }
		}

		/// <summary>
		/// Published attribute [Cost]
		/// </summary>
		public double? Cost
		{
			get { return GetDouble("Cost", true); }
		}

		public override DataModel.Links.PriceLink PriceLink
		{
			// The link indexes 0, 1 and 2 must match the relationship order for product, package
			// and price.
			get { return GetLink(2) as DataModel.Links.PriceLink; }
		}

		public override DMLink ProductLink
		{
			get
			{
				return GetLink(0);
			}
		}

		public override DMLink PackageLink
		{
			get
			{
				return GetLink(1);
			}
		}

		/// <summary>
		/// Initialise instance with values passed as parameters
		/// </summary>
		/// <param name="aList">list of DailyProductUsage to  add object</param>
		/// <param name="aProduct">Product object</param>
		/// <param name="aPackage">ProductPackage object</param>
		/// <param name="aDailyWithCost">daily with cost consumption</param>
		/// <param name="aDailyFree">daily free consumption</param>
		/// <param name="aFromNAWithCost">Oil field operation with cost</param>
		/// <param name="aFromNAFree">Oil field operation free</param>
		static public DailyProductUsage Add(
			DMObjectList aList, Product aProduct, ProductPackage aPackage,
			double aDailyWithCost, double aDailyFree, double aFromNAWithCost, double aFromNAFree)
		{
			// The amounts are added to any existing row for the same product and package, so
			// repeated calls accumulate rather than overwrite.
			DailyProductUsage retVal = ProductPackagePair.Add(aList, aProduct, aPackage) as DailyProductUsage;
			retVal.DailyWithCost += aDailyWithCost;
			retVal.DailyFree += aDailyFree;
			retVal.FromNAWithCost += aFromNAWithCost;
			retVal.FromNAFree += aFromNAFree;
			return retVal;
		}

		/// <summary>
		/// constructor.
		/// </summary>
		/// <param name="aList">List this object belong to.</param>
		public DailyProductUsage(DMObjectList aList): base(aList)
		{
		}
	}
}
