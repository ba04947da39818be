/*
 * Mud actions acting on a circulation system's pits. A transfer moves a volume between two pits,
 * where a missing pit means the active system. A preparation adds products and base fluids to a
 * pit, or to the active system, and updates concentration, cost, held products and volume
 * accounting. The preparation also feeds inventory usage and daily product cost. Link classes
 * limit which pits each action may pick, based on pit status at the owning mud action. ApplyToCS
 * always works on the circulation system's own pits, found by name, and not on the linked pit
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using CalcLibrary;
using CalcLibrary.Offshore;
using CalcLibrary.Tem;

namespace DataModel
{
    /// <summary>
    /// Transfer of sVolume between two pits; a null FromPit or ToPit stands for the active system.
    /// </summary>
    [RealisationOf("MAFluidTransfere")]
    public class MAFluidTransfere : CustomActionDetail
	{
        public MAFluidTransfere(DMObjectList aList) : base(aList) 
        {
        }

        public double sVolume
        {
            get { return GetDouble("Volume", true).Value; }
            set { SetValue("Volume", value, true); }
        }

        public Pit FromPit
        {
            get { return GetLink("MAFluidTransfere_FromPit").Object as Pit; }
            set { GetLink("MAFluidTransfere_FromPit").Object = value; }
        }

        public Pit ToPit
        {
            get { return GetLink("MAFluidTransfere_ToPit").Object as Pit; }
            set { GetLink("MAFluidTransfere_ToPit").Object = value; }
        }

        public override string GetName()
        {
            return string.Format("Transfere {0} ({1}) of mud from {2} to {3}", GetAsString("Volume"), DataManager.GetMUAbreviation(DMConstants.domain_Volume), FromPit == null ? "Active System" : FromPit.Name, ToPit == null ? "Active System" : ToPit.Name);
        }

        public override void ApplyToCS(CirculationSystem aSystem)
        {
            // Equal ends, including two nulls, move nothing.
            if (FromPit == ToPit) return;

            // Target is the active system, either null or a pit with Active status.
            if ((ToPit == null) || (ToPit.PitStatus.ID == PitStatus.Active))
            {
                if (FromPit != null)
                {
                    // An active source into an active target moves nothing; otherwise the named
                    // pit in the system empties into the active system.
                    if (FromPit.PitStatus.ID == PitStatus.Active) return;
                    Pit.Find(aSystem.Pits, FromPit.Name).TransfereVolume(sVolume, aSystem.ActiveSytem, Owner);
                    aSystem.RecalculateActiveTanksLevel();
                    return;
                }
            }
            // Source is the active system, so the volume moves into the named target pit and the
            // active tanks level is recalculated.
            if ((FromPit == null) || (FromPit.PitStatus.ID == PitStatus.Active))
            {
                if (ToPit != null)
                {
                    aSystem.ActiveSytem.TransfereVolume(sVolume, Pit.Find(aSystem.Pits, ToPit.Name), Owner);
                    aSystem.RecalculateActiveTanksLevel();
                    return;
                }
            }
            // Remaining case is pit to pit; the active system is untouched, so no level
            // recalculation follows.
            Pit.Find(aSystem.Pits, FromPit.Name).TransfereVolume(sVolume, Pit.Find(aSystem.Pits, ToPit.Name), Owner);
        }
	}

namespace Links
{
    [RealisationOf("MAFluidTransfere_FromPit")]
    public class MAFluidTransfereFromPit : CustomPitLink
    {
        public MAFluidTransfereFromPit(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }

        /// <summary>
        /// Only pits with Reserve status at the owning mud action qualify, and never the pit
        /// already chosen as ToPit.
        /// </summary>
        protected override bool InternalCanBeUsed(DMObject aObject)
        {
            return (MudAction.GetPitStatus((aObject as Pit).Name, Owner.Owner as MudAction).ID == PitStatus.Reserve) &&
                   ((Owner as MAFluidTransfere).ToPit != aObject);
        }
    }

    [RealisationOf("MAFluidTransfere_ToPit")]
    public class MAFluidTransfereToPit : CustomPitLink
    {
        public MAFluidTransfereToPit(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }

        protected override bool InternalCanBeUsed(DMObject aObject)
        {
            // Mirror of the FromPit rule: Reserve pits other than the chosen FromPit.
            return (MudAction.GetPitStatus((aObject as Pit).Name, Owner.Owner as MudAction).ID == PitStatus.Reserve) && 
                   ((Owner as MAFluidTransfere).FromPit != aObject);
        }
    }
}
	
    [RealisationOf("MAFluidPreparation")]
    public class MAFluidPreparation : CustomActionDetail
	{
        public MAFluidPreparation(DMObjectList aList) : base(aList) { }

        /// <summary>
        /// Total volume is the sum of the product and fluid component volumes.
        /// </summary>
        public object GetTotalVolume()
        {
            return FPComponent.GetVolume(Products) + FPComponent.GetVolume(Fluids);
        }

        public double sTotalVolume { get { return GetDouble("TotalVolume", true).Value; } }

        public byte PreparationType
        {
            get { return GetByte("PreparationType", true).Value; }
            set { SetValue("PreparationType", value); }
        }

        public DMObjectList Products { get { return Childs("MAFluidPreparation_Products"); } }
        public DMObjectList Fluids { get { return Childs("MAFluidPreparation_Fluids"); } }
        
        public Pit Pit
        {
            get { return GetLink("MAFluidPreparation_Pit").Object as Pit; }
            set { GetLink("MAFluidPreparation_Pit").Object = value; }
        }

        public override void ApplyToCS(CirculationSystem aSystem)
        {
            // A null Pit means the active system; otherwise the system's pit with the same name is
            // used.
            Pit pit = Pit == null ? aSystem.ActiveSytem : DataModel.Pit.Find(aSystem.Pits, Pit.Name);
            // Additions to a non-active pit are also recorded as held products and held volume.
            bool toHold = pit.PitStatus.ID == PitStatus.Nonactive;

            foreach (FPComponent component in Products)
            {
                // Components with zero quantity are skipped entirely; the product link is checked
                // first, before it is used.
                if (component.sQuantity != 0)
                {
                    ObjectRSNotSpecifiedException.Check(component.ProductLink);

                    if (component.AddToConc)
                    {
                        ProductContent.Add(pit.Products, component.Product, ProductAmount.GetVolume(component));
                    }
                    if (component.AddToCost)
                    {
                        pit.Cost += (double)component.GetCost();
                    }
                    if (toHold)
                    {
                        ProductAmountEx.AddProductAmount(pit.HoldProducts, component.Product, component.Package, component.AddToCost, component.sQuantity);
                    }
                }
            }
            foreach (FPComponent component in Fluids)
            {
                if (component.sQuantity != 0)
                {
                    ObjectRSNotSpecifiedException.Check(component.ProductLink);

                    if (component.AddToConc)
                    {
                        ProductContent.Add(pit.Products, component.Product, ProductAmount.GetVolume(component));
                    }
                    if (component.AddToCost)
                    {
                        pit.Cost += (double)component.GetCost();
                    }
                    if (toHold)
                    {
                        ProductAmountEx.AddProductAmount(pit.HoldProducts, component.Product, component.Package, component.AddToCost, component.sQuantity);
                    }
                }
            }
            // Volume accounting goes to the pit's hold record only for non-active pits;
            // AddToVolumeAccounting covers the other pits.
            if (toHold)
            {
                InternalAddToVolumeAccounting(pit.HoldVolume);
            }

            // Only the active system's level depends on this addition, so only then is it
            // recalculated.
            if (pit == aSystem.ActiveSytem)
            {
                aSystem.RecalculateActiveTanksLevel();
            }
        }

        void InternalAddToVolumeAccounting(VolumeAccounting aVolumeAccounting)
        {
            // Type 0 counts the whole total volume as mud mixed; type 2 splits fluids into oil and
            // water by product group; any other value counts product volumes as chemicals added.
            if (PreparationType == 0)
            {
                aVolumeAccounting.sMudMixed += sTotalVolume;
            }
            else if (PreparationType == 2)
            {
                foreach (FPComponent component in Fluids)
                {
                    if (component.AddToConc && component.Product != null)
                    {
                        // Example for type 2: an oil base fluid of 10 and a water base fluid of 5
                        // add 10 to oil and 5 to water; fluids of other groups add nothing.
                        if (component.Product.ProductsGroup.ID == DMConstants.pg_BaseFluidsOil)
                        {
                            aVolumeAccounting.sOilAdded += ProductAmount.GetVolume(component);
                        }
                        if (component.Product.ProductsGroup.ID == DMConstants.pg_BaseFluidsWater)
                        {
                            aVolumeAccounting.sWaterAdded += ProductAmount.GetVolume(component);
                        }
                    }
                }
            }
            else
            {
                foreach (FPComponent component in Products)
                {
                    if (component.AddToConc && component.Product != null)
                    {
                        aVolumeAccounting.sChemicalsAdded += ProductAmount.GetVolume(component);
                    }
                }
            }
        }

        public override void AddToInventory(DMObjectList aInventory)
        {
            ProductSummary inventoryItem;

            foreach (FPComponent component in Products)
            {
                if (component.sQuantity > 0 && component.Product != null)
                {
                    // Components sharing a product and package accumulate into one summary row,
                    // created on first use.
                    inventoryItem = ProductPackagePair.Find(aInventory, component.Product.ID, component.Package.ID) as ProductSummary;
                    if (inventoryItem == null)
                    {
                        inventoryItem = aInventory.New() as ProductSummary;
                        inventoryItem.SetProductPackagePair(component.Product, component.Package);
                    }
                    // Used grows by the quantity; zero or negative quantities and components
                    // without a product were skipped above.
                    inventoryItem.Used += component.sQuantity;
                }
            }

            foreach (ProductAmount component in Fluids)
            {
                if (component.sQuantity > 0 && component.Product != null)
                {
                    inventoryItem = ProductPackagePair.Find(aInventory, component.Product.ID, component.Package.ID) as ProductSummary;
                    if (inventoryItem == null)
                    {
                        inventoryItem = aInventory.New() as ProductSummary;
                        inventoryItem.SetProductPackagePair(component.Product, component.Package);
                    }
                    inventoryItem.Used += component.sQuantity;
                }
            }
        }

        public override void AddToProductsCost(DMObjectList aProductsCost)
        {
            // Skipped when the chosen pit is non-active at the owning action.
            if ((Pit == null) || (DataModel.MudAction.GetPitStatus(Pit.Name, Owner).ID != PitStatus.Nonactive))
            {
                foreach (FPComponent component in Products)
                {
                    if (component.sQuantity > 0 && component.Product != null)
                    {
                        // The quantity goes in the first amount argument when it adds to cost and
                        // in the second otherwise; the other two amounts are zero.
                        DailyProductUsage.Add(aProductsCost, component.Product, component.Package, component.AddToCost ? component.sQuantity : 0,
                            component.AddToCost ? 0 : component.sQuantity, 0, 0);
                    }
                }

                foreach (FPComponent component in Fluids)
                {
                    if (component.sQuantity > 0 && component.Product != null)
                    {
                        DailyProductUsage.Add(aProductsCost, component.Product, component.Package, component.AddToCost ? component.sQuantity : 0,
                            component.AddToCost ? 0 : component.sQuantity, 0, 0);
                    }
                }
            }
        }

        public override void AddToVolumeAccounting(VolumeAccounting aVolumeAccounting)
        {
            // Same status gate as AddToProductsCost, so daily accounting leaves out non-active
            // pits.
            if ((Pit == null) || (DataModel.MudAction.GetPitStatus(Pit.Name, Owner).ID != PitStatus.Nonactive))
            {
                InternalAddToVolumeAccounting(aVolumeAccounting);
            }
        }

        protected override bool CanBeUsed(DMLink aLink, DMObject aObject)
        {
            // Products in the Fluids list must be oil or water base fluids.
            if (((aLink.Descriptor as CustomDescription).Code.Equals("FPComponent_Product")) && 
                ((aLink.Owner.List.Descriptor as CustomDescription).Code.Equals("MAFluidPreparation_Fluids")))
            {
                return (((aObject as Product).ProductsGroup.ID == DMConstants.pg_BaseFluidsOil) ||
                        ((aObject as Product).ProductsGroup.ID == DMConstants.pg_BaseFluidsWater));
            }
            if (((aLink.Descriptor as CustomDescription).Code.Equals("FPComponent_Product")) &&
                ((aLink.Owner.List.Descriptor as CustomDescription).Code.Equals("MAFluidPreparation_Products")))
            {
                // Products in the Products list exclude both base fluid groups and both base fluid
                // type groups.
                return (((aObject as Product).ProductsGroup.ID != DMConstants.pg_BaseFluidsOil) &&
                        ((aObject as Product).ProductsGroup.ID != DMConstants.pg_BaseFluidsWater) &&
                        ((aObject as Product).ProductsGroup.ID != DMConstants.pg_OilBaseFluidTypes) &&
                        ((aObject as Product).ProductsGroup.ID != DMConstants.pg_WaterBaseFluidTypes));
            }
            
            // Any other link is unrestricted.
            return true;
        }

        public override string GetName()
        {
            return string.Format("{0} {1} ({2}) to {3}",
                GetAsString("PreparationType"),
                GetAsString("TotalVolume"),
                DataManager.GetMUAbreviation(DMConstants.domain_Volume),
                Pit == null ? "Active System" : Pit.Name
                );
        }
    }

namespace Links
{
    [RealisationOf("MAFluidPreparation_Pit")]
    public class MAFluidPreparationPit : CustomPitLink
    {
        public MAFluidPreparationPit(DMObject aOwner, RelationShip aDescriptor) : base(aOwner, aDescriptor) { }

        protected override bool InternalCanBeUsed(DMObject aObject)
        {
            // A preparation may target any pit that is not Active at the owning mud action.
            return (MudAction.GetPitStatus((aObject as Pit).Name, Owner.Owner as MudAction).ID != PitStatus.Active);
        }
    }
}
}
