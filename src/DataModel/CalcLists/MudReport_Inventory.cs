using System;
using System.Collections.Generic;

using Kernel;
using Kernel.Description;
using Kernel.Calculation;

using Kernel.Data;
using Kernel.Data.NativeDataClasses;
using Kernel.Data.ColumnTypes;

using Kernel.Extensions;

using CalcLibrary;

namespace DataModel.CalcLists
{
	[RealisationOf("MudReport_Inventory")]
	public class MudReport_Inventory : DMCalcObjectList
	{
		public MudReport MudReport { get { return Owner as MudReport; } }

		public MudReport_Inventory(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
			: base(aDatamanger, aOwner, aDescriptor) {  }

		/// <summary>
		/// This is the main function for the Inventory report.
		/// Calculates the Inventory report for a chosen mudreport
		/// When the list is resufted calculation proceeses backwards to all the mudreports preciding the current report 
		/// ( bacause calculation of the original is based on previous mudreports)
		/// </summary>
		protected override void InternalCalculate()
		{
			ProductSummary ps = null;
			// Earlier reports are read first, because each report's opening stock is the previous
			// report's closing Stock.
			foreach (MudReport mr in MudReport.List)
			{
				if (mr == MudReport)
					break;
				mr.Inventory.ReadData();
			}
			if (MudReport != MudReport.List.First)
			{
				MudReport mr = MudReport.List[MudReport.Index - 1] as MudReport;
				foreach (ProductSummary item in mr.Inventory)
				{
					ps = New() as ProductSummary;
					ps.SetProductPackagePair(item.Product, item.Package);
					ps.Initial = item.Stock;
				}
			}

			foreach (ProductAmount pa in MudReport.RecievedProducts)
			{
				// Receipts and returns are accumulated per product and package pair. Entries
				// missing either one are skipped.
				ps = Add(pa.Product, pa.Package);
				if (ps != null)
					ps.Recieved += pa.sQuantity;
			}

			foreach (ProductAmount pa in MudReport.ReturnedProducts)
			{
				ps = Add(pa.Product, pa.Package);
				if (ps != null)
					ps.Returned += pa.sQuantity;
			}
			foreach (MudAction ma in MudReport.MudOperations)
				ma.Detail.AddToInventory(this);

			foreach (Pit pit in MudReport.CirculationSystem.Pits)
			{
				// Only pits with status 3000 add held products. Oil-base and water-base fluid
				// products are left out of this list.
				if (pit.PitStatus.ID == PitStatus.Nonactive)
					foreach (ProductAmount productamount in pit.HoldProducts)
					{
						if (productamount.Product.GroupID != DMConstants.pg_OilBaseFluidTypes && productamount.Product.GroupID != DMConstants.pg_WaterBaseFluidTypes)// Считается в другом месте
						{
							ProductSummary p = ProductPackagePair.Find(MudReport.Inventory, productamount.Product.ID, productamount.Package.ID) as ProductSummary;
							if (p == null)
							{
								p = New() as ProductSummary;
								p.Product = productamount.Product;
								p.Package = productamount.Package;
							}
							p.Holded += productamount.sQuantity;
						}
					}
			}
		}

		/// <summary>
		/// used in calculation of the original
		/// </summary>
		ProductSummary Add(Product p, ProductPackage pp)
		{
			// Finds or creates the summary row for the product and package pair. It returns null
			// if either is missing.
			if (p != null && pp != null)
			{
				ProductSummary ps = ProductPackagePair.Find(this, p.ID, pp.ID) as ProductSummary;
				if (ps == null)
				{
					ps = New() as ProductSummary;
					ps.SetProductPackagePair(p, pp);
				}
				return ps;
			}
			return null;
		}
	}
}
