using System;
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
namespace DataModel{	/// <summary>
	/// === Description ===
	///     Object is realisation of DM object
	///     [FluidMaintenance][Назначение: Обслуживание флюида]=[Объект]
	///
	/// === Attributes ===
	///     AppliedVolume - "Applied Volume" [Объем нанесения] = [Характеристика]
	///     DesiredDensity - "Desired Density" [Требуемая плотность] = [Характеристика]
	///     FinalDensity - "Final Density" [Конечная плотность] = [Характеристика]
	///     FinalVolume - "Final Volume" [Объем флюида] = [Характеристика]
	///     InitialDensity - "Initial Density" [Начальная плотность] = [Характеристика]
	///     InitialVolume - "Initial Volume" [Начальный объем] = [Характеристика]
	///     MaintenanceType - "Maintenance Type" [Тип обработки] = [Характеристика]
	///
	/// === Relationships ===
	///     DilutionProducts -  [Рабочий флюид] =>> [Назначение: Обслуживание флюида. Объемы продуктов.]
	///     TreatmentProducts -  [Рабочий флюид] =>> [Назначение: Обслуживание флюида. Концентрации продуктов.]
	///     SummaryProduct -  [Запланированная суммарная потребность в материале] =>> [Назначение: Обслуживание флюида]
	///     WeightingMaterial_WeightUpProduct_WeightDownProduct -  [Назначение: Обслуживание флюида.Подзадание: Утяжелитель] =>> [Назначение: Обслуживание флюида]
	///     MaintenanceTasks -  [Осуществленные обработки флюида] =>> [Назначение: Обслуживание флюида]
	///     
	/// === Enumerates ===
	///     MaintenanceType.10001160101 - Final density [Конечная плотность]
	///					MaintenanceType.10001160103 - Desired density [Требуемая плотность]
	///
	/// </summary>
	[RealisationOf("FluidMaintenance")]
	public class FluidMaintenance : DMObjectEx, IUsedProductOwner, IFluidVolume
	{

		/// <summary>
		/// Get final volume, depending on treatment products, dilution products and maintenance type(final or desired density)
		/// </summary>
		/// <returns>Final volume</returns>
		public object GetFinalVolume()
		{
			// InitialVolume must pass its rules before either branch uses sInitialVolume, because
			// the getter casts a possibly null value to double.
			this.CheckAttributeBusinesRulles("InitialVolume", true);
			// Any type other than FinalDensity, including Unknown, takes the weighting-material
			// branch below.
			if (this.MaintenanceType == MaintenanceType.FinalDensity)
			{
				//Need to detect is it final density task
				double concCont = ProductConcentration.CommulativeContent(TreatmentProducts);
				// A cumulative content of 1 or more would make the divisor (1 - concCont) zero or
				// negative, giving an infinite or negative volume.
				if (concCont >= 1)
					throw new ObjectListCustomException(this.TreatmentProducts, "Total contents of treatment products more than 100% of volume");
				// With no weighting material the treatment products take up a fraction of the
				// final volume. For example, with an initial volume of 100, dilution of 20 and
				// content 0.2, the result is 120 / 0.8 = 150.
				return (sInitialVolume + (double)this.GetDilutionProductsVolume()) / (1 - concCont);
			}
			else
			{
				// The density mass balance needs a weighting material that has a product, because
				// its density is the divisor for every mass term.
				ObjectRSNotSpecifiedException.Check(this, "FluidMaintenance_WeightingMaterial");
				ObjectRSNotSpecifiedException.Check(this.WeightingMaterial, "UsedProduct_Product");
				this.CheckAttributeBusinesRulles("InitialDensity", true);
				this.CheckAttributeBusinesRulles("DesiredDensity", true);
				double wmDen = (double)this.WeightingMaterial.Product.GetDensity();
				// The numerator is the volume not yet accounted for once the masses of the initial
				// fluid and the dilution are expressed as weighting-material volume.
				double ins1 = sInitialVolume + (double)GetDilutionProductsVolume() - sInitialVolume * sInitialDensity / wmDen - ProductVolume.GetSumVolumeMulDen(DilutionProducts) / wmDen;
				// The denominator is the volume fraction left for weighting material after the
				// treatment contents and the target density are taken out. If it is zero the
				// division yields infinity or NaN rather than an exception.
				double ins2 = 1 - ProductConcentration.CommulativeContent(TreatmentProducts) - sDesiredDensity / wmDen + ProductConcentration.GetSumContentMulDen(TreatmentProducts) / wmDen;
				//Task-wide!
				double finalVolume = ins1 / ins2;
				return finalVolume;
			}
		}

		/// <summary>
		/// Get final density based on treatment products: density, concentration and volume; dilution products: density and volume
		/// </summary>
		/// <returns>Final dencity</returns>
		public object GetFinalDensity()
		{
			// Final volume is computed first because it can throw on its own checks, and a zero
			// value must be rejected before it is used as the divisor.
			double finalVolume = (double)GetFinalVolume();
			if (finalVolume == 0)
				throw new ObjectValueOutOfBoundsException(this, "FinalVolume", 0.0, null, default(BoundsRules));
			this.CheckAttributeBusinesRulles("InitialVolume", true);
			this.CheckAttributeBusinesRulles("InitialDensity", true);
			// The final density is the total mass (initial fluid plus treatment plus dilution)
			// divided by the final volume.
			return (sInitialVolume * sInitialDensity + ProductConcentration.GetSumVolumeMulDen(TreatmentProducts) + ProductVolume.GetSumVolumeMulDen(DilutionProducts)) / finalVolume;
		}

		/// <summary>
		/// Get dellution cost as an unweighted sum of costs for all dilution products
		/// </summary>
		/// <returns>Dellution cost</returns>
		public object GetDelutionCost()
		{
			// Products with a null Cost are skipped, so an empty list or one with no costs gives
			// 0.
			double cost = 0;
			foreach (ProductVolume pv in DilutionProducts)
				if (pv.Cost != null)
					cost += (double)pv.Cost;
			return cost;
		}

		/// <summary>
		/// Get treatment cost as an unwieghted sum of costs for all treatment products
		/// </summary>
		/// <returns>Treatment cost</returns>
		public object GetTreatmentCost()
		{
			// As with dilution, a null Cost adds nothing, and an empty list returns 0.
			double cost = 0;
			foreach (ProductConcentration pc in TreatmentProducts)
				if (pc.Cost != null)
					cost += (double)pc.Cost;
			return cost;
		}

		/// <summary>
		/// Get total concentration of weighting material based on target density, final volume, initial volume, initial density,
		/// treatment products, density of base fluid as a weighted average density for dellution products and weighting material density
		/// </summary>
		/// <returns>Total concentration of weighitng material</returns>
		private double GetWMConcentration()
		{
			ObjectRSNotSpecifiedException.Check(this, "FluidMaintenance_WeightingMaterial");
			ObjectRSNotSpecifiedException.Check(this.WeightingMaterial, "UsedProduct_Product");
			this.CheckAttributeBusinesRulles("InitialVolume", true);
			this.CheckAttributeBusinesRulles("InitialDensity", true);
			this.CheckAttributeBusinesRulles("DesiredDensity", true);
			// FinalVolume is checked here even though it is recomputed on the next line, so the
			// stored attribute must also satisfy its rules.
			this.CheckAttributeBusinesRulles("FinalVolume", true);
			double outNumber = (double)GetFinalVolume();
			double volWM;
			// This is the mass still missing to reach the desired density in the final volume,
			// after the initial fluid, treatment and dilution masses are subtracted.
			double ins1 = outNumber * sDesiredDensity - sInitialVolume * sInitialDensity - outNumber * ProductConcentration.GetSumContentMulDen(TreatmentProducts) - ProductVolume.GetSumVolumeMulDen(DilutionProducts);
			double ins2 = (double)this.WeightingMaterial.Product.GetDensity();
			// Dividing by the weighting-material density turns the missing mass into a volume,
			// which GetWeight then converts back to a weight.
			volWM = ins1 / ins2;
			volWM = Product.GetWeight(this.WeightingMaterial.Product, volWM);
			// The result is weight per unit of final volume. A final volume of zero here gives
			// infinity or NaN.
			return volWM / outNumber;
		}

		/// <summary>
		/// Suppose to be a helper method to calculate final volume.
		/// </summary>
		/// <returns>
		/// Summary volume of dilution products.
		/// </returns>
		private double GetDilutionProductsVolume()
		{
			double outVal = 0;
			foreach (ProductVolume item in this.DilutionProducts)
			{
				// Each dilution volume must pass its rules, because sVolume is read as a non-null
				// double.
				item.CheckAttributeBusinesRulles("Volume", true);
				outVal += item.sVolume;
			}
			return outVal;
		}

		/// <summary>
		/// published attribute [FinalVolume]
		/// </summary>
		public double? sFinalVolume
		{
			get { return GetDouble("FinalVolume", true); }
		}

		/// <summary>
		/// published attribute [AppliedVolume]
		/// </summary>
		public double sAppliedVolume
		{
			get { return (double)GetDouble("AppliedVolume", true); }
			set { SetValue("AppliedVolume", value, true); }
		}

		/// <summary>
		/// published attribute [InitialVolume]
		/// </summary>
		public double sInitialVolume
		{
			get { return (double)GetDouble("InitialVolume", true); }
			set { SetValue("InitialVolume", value, true); }
		}

		/// <summary>
		/// published attribute [InitialDensity]
		/// </summary>
		public double sInitialDensity
		{
			get { return (double)GetDouble("InitialDensity", true); }
			set { SetValue("InitialDensity", value, true); }
		}

		/// <summary>
		/// published attribute [DesiredDensity]
		/// </summary>
		public double sDesiredDensity
		{
			get { return (double)GetDouble("DesiredDensity", true); }
			set { SetValue("DesiredDensity", value, true); }
		}

		/// <summary>
		/// published attribute [FinalDensity]
		/// </summary>
		public double? sFinalDensity
		{
			get { return GetDouble("FinalDensity", true); }
		}

		/// <summary>
		/// A new object starts in DesiredDensity mode with an empty weighting-material child,
		/// matching what OnValueChange creates for that mode.
		/// </summary>
		protected override void InternalFillNew()
		{
			this.MaintenanceType = DataModel.MaintenanceType.DesiredDensity;
			this.Childs("FluidMaintenance_WeightingMaterial").New();
		}

		/// <summary>
		/// Allows specified products be included into a particular lists (UsedProduct.Product, ProductVolume.Product and ProductConcentration.Product)
		/// </summary>
		/// <param name="aLink">RelationShip DMLink</param>
		/// <param name="aObject">Checked DM Object</param>
		/// <returns>true if a checked object can belong to a particular list</returns>
		protected override bool CanBeUsed(DMLink aLink, DMObject aObject)
		{
			//This allow to use different set of products for dellution and treatment products as well as for weighting material.
			if (aLink.Descriptor.Code.Equals("UsedProduct_Product") //WeightingMaterial
				&& aLink.Owner.List.Descriptor.Code.Equals("FluidMaintenance_WeightingMaterial"))
			{
				Product p = aObject as Product;
				// The weighting material must belong to the weighting-agent group. Any object that
				// is not a Product is refused.
				return p != null && p.ProductsGroup.ID == DMConstants.pg_WeightingAgent;
			}
			else if (aLink.Descriptor.Code.Equals("ProductVolume_Product"))//Dellution
			{
				Product p = aObject as Product;
				// Dilution products are limited to the oil and water base-fluid groups.
				return p != null && (p.ProductsGroup.ID == DMConstants.pg_BaseFluidsOil || p.ProductsGroup.ID == DMConstants.pg_BaseFluidsWater);
			}
			else if (aLink.Descriptor.Code.Equals("ProductConcentration_Product"))//Treatment
			{
				Product p = aObject as Product;
				// Treatment products may come from any group except the base-fluid and
				// base-fluid-type groups, so no product qualifies for both dilution and treatment.
				return p != null && p.ProductsGroup.ID != DMConstants.pg_BaseFluidsOil
					&& p.ProductsGroup.ID != DMConstants.pg_BaseFluidsWater
					&& p.ProductsGroup.ID != DMConstants.pg_OilBaseFluidTypes
					&& p.ProductsGroup.ID != DMConstants.pg_WaterBaseFluidTypes;
			}
			// Links not matched above are not restricted here.
			return true;
		}

		protected override void OnValueChange(Kernel.Description.Attribute aAttribute, object aOldValue)
		{
			if (aAttribute.Code.Equals("MaintenanceType"))
			{
				if (this.MaintenanceType == DataModel.MaintenanceType.DesiredDensity)
				{
					// Any existing weighting material is cleared before a new blank one is
					// created, so the list never holds more than one.
					if (this.WeightingMaterial != null)
						this.Childs("FluidMaintenance_WeightingMaterial").Clear();
					this.Childs("FluidMaintenance_WeightingMaterial").New();
				}
				else
				{
					// In any other mode the weighting-material list is emptied.
					this.Childs("FluidMaintenance_WeightingMaterial").Clear();
				}
			}
		}

		///<summary>
		/// Get final fluid volume. Use task-wide product consumption algorithm.
		/// Throw error if can't get the volume
		///</summary>
		/// <returns>Final volume in US unit system. That value may be claculated on target density, volume of base fluid and so on (see GetFinalVolume())</returns>
		public double GetFinalFluidVolume()
		{
			double retVal = (double)this.GetFinalVolume();
			// The computed volume is returned only after the stored FinalVolume attribute passes
			// its rules; a failure throws instead.
			this.CheckAttributeBusinesRulles("FinalVolume", true);
			return retVal;
		}

		///<summary>
		/// Get initial fluid volume. Use task-wide product consumption algorithm.
		/// Throw error if can't get the volume
		///</summary>
		/// <returns>Initial volume in US unit system</returns>
		public double GetInitialFluidVolume()
		{
			this.CheckAttributeBusinesRulles("InitialVolume", true);
			return sInitialVolume;
		}

		/// <summary>
		/// Get concentration of used product. Use task-wide product consumption algorithm. 
		/// Throw error if can't get the concentration.
		/// Only working for weighting material now!
		/// </summary>
		/// <returns>Concentration in US unit system (density)</returns>
		public double GetConcentration(UsedProduct aProduct)
		{
			// Only the weighting-material list is supported; a UsedProduct from any other list
			// throws NotImplementedException.
			if (aProduct.List.Descriptor.Code.Equals("FluidMaintenance_WeightingMaterial"))
				return GetWMConcentration();
			else
				throw new NotImplementedException();
		}

		/// <summary>
		/// Get total concentration of used product. Use task-wide product consumption algorithm. 
		/// Throw error if can't get the concentration.
		/// Only working for weighting material now!
		/// </summary>
		/// <returns>Concentration in US unit system (density)</returns>
		public double GetTotalConcentration(UsedProduct aProduct)
		{
			if (aProduct.List.Descriptor.Code.Equals("FluidMaintenance_WeightingMaterial"))
				return GetWMConcentration();
			else
				throw new NotImplementedException();
		}

		/// <summary>
		/// [Назначение: Обслуживание флюида. Утяжелитель]
		/// </summary>
		/// <value>[Используемый продукт]</value>
		public UsedProduct WeightingMaterial
		{
			get { return this.Childs("FluidMaintenance_WeightingMaterial").First as UsedProduct; }
		}

		/// <summary>
		/// Contains ProductVolume classed objects. The role contained objects played is [Назначение: Обслуживание флюида. Объемы продуктов.].(FluidMaintenance_ProductsVolumes)
		/// </summary>
		public DMObjectList DilutionProducts
		{
			get { return this.Childs("FluidMaintenance_ProductsVolumes"); }
		}

		/// <summary>
		/// Contains ProductConcentration classed objects. The role contained objects played is [Назначение: Обслуживание флюида. Концентрации продуктов.].(FluidMaintenance_ProductsConcentration)
		/// </summary>
		public DMObjectList TreatmentProducts
		{
			get { return this.Childs("FluidMaintenance_ProductsConcentration"); }
		}

		/// <summary>
		/// [Тип обработки]
		/// </summary>
		public MaintenanceType MaintenanceType
		{
			get
			{
				// A stored byte that matches neither constant maps to Unknown.
				byte tVal = (byte)this.GetByte("MaintenanceType", false);
				if (tVal == DMConstants.tFluidMaintenance_FinalDensity)
					return MaintenanceType.FinalDensity;
				if (tVal == DMConstants.tFluidMaintenance_DesiredDensity)
					return MaintenanceType.DesiredDensity;
				return MaintenanceType.Unknown;
			}
			set
			{
				byte tVal;
				// The setter writes the final-density code for every value other than
				// DesiredDensity, including Unknown.
				if (value == DataModel.MaintenanceType.DesiredDensity)
					tVal = DMConstants.tFluidMaintenance_DesiredDensity;
				else
					tVal = DMConstants.tFluidMaintenance_FinalDensity;
				SetValue("MaintenanceType", tVal);
			}
		}

		public FluidMaintenance(DMObjectList aList) : base(aList) { }
	}
}
