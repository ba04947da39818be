/*
 * Rebuilds a MudReport's circulation system and replays its mud operations up to an index,
 * throwing when a volume exceeds a capacity. The first report seeds the active system and pits
 * from well construction and the rig. Later reports copy the previous report's circulation system
 * and rescale active capacity for the new well geometry. A finally block resets fluid type labels
 * even when seeding fails. InternalCalculate replays every operation, and
 * MudReport_CirculationDataTemp reuses RecalculateTo with a partial index.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.CalcLists
{
    [RealisationOfAttribute("MudReport_CirculationData")]
    public class MudReport_CirculationData : DMCalcObjectList
    {
        public MudReport_CirculationData(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
            : base(aDatamanger, aOwner, aDescriptor)
        { }

        /// <summary>
        /// aIndex is inclusive and capped by MudOperations.Count.
        /// </summary>
        public void RecalculateTo(int aIndex)
        {
            if (First == null)
            {
                New();
            }
            CirculationSystem lCS = First as CirculationSystem;
            try
            {
                // The first report in the list has no predecessor, so its state is built from
                // report-time well construction and the rig's pits.
                if (Owner.Index == 0)
                {
                    lCS.sWellVolume = Owner.DataAtReportTime.WellConstruction.sHoleVolumeWithPipe + Owner.DataAtReportTime.WellConstruction.sSEVolume;
                    if (lCS.ActiveSytem == null)
                    {
                        // A missing active system is created with the name "Active System" and the
                        // Active pit status. An existing one has its products and cost reset
                        // instead.
                        lCS.Childs("CirculationSystem_Active").New();
                        lCS.ActiveSytem.Name = "Active System";
                        lCS.ActiveSytem.PitStatus = DataManager.GetObjects("DM_PitStatuses").GetObject(PitStatus.Active) as PitStatus;
                    }
                    else
                    {
                        lCS.ActiveSytem.Products.Clear();
                        lCS.ActiveSytem.Cost = 0;
                    }
                    // Active capacity starts at well volume, a new active system's too; active
                    // pits are added to it below.
                    lCS.ActiveSytem.sCapacity = lCS.sWellVolume;
                    if (lCS.UnholdVolumes == null)
                    {
                        lCS.Childs("CirculationSystem_UnholdVolumes").New();
                    }
                    else
                    {
                        lCS.UnholdVolumes.Clear();
                    }
                    // Pits are matched to rig pits by position, and missing ones are created.
                    // Capacity, status, type and name are copied, and products and cost are reset.
                    // Each active pit's capacity is added to the active system. Example: well
                    // volume 100 plus one active pit of 40 gives an active capacity of 140.
                    for (int li = 0; li < Owner.AWD.Rig.Pits.Count; li++)
                    {
                        if (lCS.Pits.Count - 1 < li)
                        {
                            lCS.Pits.New();
                        }
                        (lCS.Pits[li] as Pit).sCapacity = (Owner.AWD.Rig.Pits[li] as Pit).sCapacity;
                        (lCS.Pits[li] as Pit).Cost = 0;
                        (lCS.Pits[li] as Pit).PitStatus = (Owner.AWD.Rig.Pits[li] as Pit).PitStatus;
                        (lCS.Pits[li] as Pit).PitType = (Owner.AWD.Rig.Pits[li] as Pit).PitType;
                        (lCS.Pits[li] as Pit).Name = (Owner.AWD.Rig.Pits[li] as Pit).Name;
                        (lCS.Pits[li] as Pit).Products.Clear();
                        if ((lCS.Pits[li] as Pit).PitStatus.ID == PitStatus.Active)
                        {
                            lCS.ActiveSytem.sCapacity += (lCS.Pits[li] as Pit).sCapacity;
                        }
                    }
                    // Pits beyond the rig's count are deleted from the end, so both lists end up
                    // the same length.
                    while (lCS.Pits.Count > Owner.AWD.Rig.Pits.Count)
                    {
                        lCS.Pits.Last.Delete();
                    }
                }
                else
                {
                    (Owner.List[Owner.Index - 1] as MudReport).CirculationSystem.CopyTo(lCS, true);
                    // Unheld products and volumes are cleared after copying, so they are not
                    // carried over from the previous report.
                    lCS.UnholdedProducts.Clear();
                    lCS.UnholdVolumes.Clear();
                    DMCalcObjectList lPrevCD = (Owner.List[Owner.Index - 1] as MudReport).Childs("MudReport_CirculationData") as DMCalcObjectList;
                    // If the previous report's circulation data recorded an exception, its inner
                    // exception is rethrown here. An earlier failure therefore propagates to later
                    // reports.
                    if (lPrevCD.Exception != null)
                    {
                        throw lPrevCD.Exception.InnerException;
                    }
                    // The part of active capacity above well volume is kept while well volume is
                    // replaced. Example: previous capacity 150 with well volume 100 leaves 50. A
                    // new well volume of 120 then gives a capacity of 170.
                    double lUnholdVolStuff = lCS.ActiveSytem.sCapacity - lCS.sWellVolume;
                    lCS.sWellVolume = Owner.DataAtReportTime.WellConstruction.sHoleVolumeWithPipe + Owner.DataAtReportTime.WellConstruction.sSEVolume;
                    lCS.ActiveSytem.sCapacity = lCS.sWellVolume + lUnholdVolStuff;
                    lCS.RecalculateActiveTanksLevel();
                    if (lCS.ActiveSytem.Volume > lCS.ActiveSytem.Capacity && Owner.MudOperations.Count == 0)//Если это создание, то это ошибочное увеличениение геометрии
                        throw new ObjectCustomException(Owner, "In the new well geometry volume of mud exceeds the capacity of active circulation system");
                }
            }
            finally
            {
                //в процессе работы движка fluid type continue продукт будет добавлен, поэтому его обнуляем.
                foreach (Pit pit in lCS.Pits)
                {
                    // Application.DoEvents processes pending Windows Forms messages once per pit.
                    Application.DoEvents();
                    pit.FluidType = string.Empty;
                }

                // Empty when the report has no drilling interval or the interval has no fluid
                // type.
                lCS.ActiveSytem.FluidType = Owner.DrillingInterval != null && 
                                            Owner.DrillingInterval.FluidType != null ? Owner.DrillingInterval.FluidType.Name : string.Empty;
                foreach (PitComment pitSpec in Owner.PitMudSpecs)
                {//если конфигурация изменилась, то pit может быть равен null Т.К. в объекте не обновились ссылки (там указан старый объект)
                    if (pitSpec.Pit != null)
                    {
                        // A pit comment overrides that pit's fluid type label, matched by pit name
                        // among the current pits.
                        Pit.Find(lCS.Pits, pitSpec.Pit.Name).FluidType = pitSpec.Comment;
                    }
                }
            }
            // Operations are applied in order. After each one, the active system and every pit are
            // checked, and the first overflow throws with that operation as the faulting object.
            for (int i = 0; i <= aIndex && i < Owner.MudOperations.Count; i++)
            {
                (Owner.MudOperations[i] as MudAction).Detail.ApplyToCS(lCS);
                if (lCS.ActiveSytem.Volume > lCS.ActiveSytem.Capacity)
                    throw new ObjectCustomException(Owner.MudOperations[i], "As a result of the volume of mud exceeds the capacity of active circulation system");
                foreach (Pit pit in lCS.Pits)
                {
                    if (pit.Capacity < pit.Volume)
                        throw new ObjectCustomException(Owner.MudOperations[i], string.Format("Volume of mud inside {0} exceeds its capacity", pit.Name));
                }
            }
        }

        protected override void InternalCalculate()
        {
            // Passing Count replays all operations, since the loop is also capped at Count.
            RecalculateTo(Owner.MudOperations.Count);
        }

        #region Properties

        /// <summary>
        /// Returns false. RecalculateTo updates the existing first item in place rather than
        /// building a new one.
        /// </summary>
        public override bool ClearOld
        {
            get { return false; }
        }


        public MudReport Owner
        {
            get { return base.Owner as MudReport; }
        }

        #endregion
    }
}
