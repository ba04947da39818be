/*
 * Action detail for a fluid gain of a given volume. Applied to a circulation system, it adds that
 * volume of an influx product to the active system and recalculates tank levels. The product is
 * water when GainType is 0 and oil otherwise. In volume accounting, the volume is added to Gain.
 */
using System;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
    /// <summary>
    /// Экстрапик 
    /// </summary>
    [RealisationOfAttribute("MAFluidGain")]
    public class MAFluidGain : CustomActionDetail
    {
        /// <summary>
        /// IDs used to look up the influx products in DM_Products.
        /// </summary>
        public const long InfluxOil = 2013;
        public const long InfluxWater = 2014;
        public MAFluidGain(DMObjectList aList) : base(aList)
        {
        }

        #region Properties

        public double sVolume
        {
            get { return GetDouble("Volume",true).Value; }
            set { SetValue("Volume", value, true); }
        }

        public byte GainType
        {
            get { return GetByte("GainType", true).Value; }
            set { SetValue("GainType", value); }
        }

        #endregion

        public override void ApplyToCS(CirculationSystem aSystem)
        {
            base.ApplyToCS(aSystem);
            // Any non-zero GainType is treated as an oil gain.
            if (GainType == 0)   //gain water
            {
                ProductContent.Add(aSystem.ActiveSytem.Products, DataManager.GetObjects("DM_Products").GetObject(InfluxWater) as Product, sVolume);
            }
            else
            {
                ProductContent.Add(aSystem.ActiveSytem.Products, DataManager.GetObjects("DM_Products").GetObject(InfluxOil) as Product, sVolume);
            }
            aSystem.RecalculateActiveTanksLevel();
        }

        public override void AddToVolumeAccounting(VolumeAccounting aVolumeAccounting)
        {
            aVolumeAccounting.sGain += sVolume;
        }

        public override string GetName()
        {
            // Combines the Volume display text, the volume unit abbreviation and the GainType
            // display text.
            return String.Format("Gain {0} ({1}) of {2}", GetAsString("Volume"), DataManager.GetMUAbreviation(DMConstants.domain_Volume), GetAsString("GainType"));
        }
    }
}
