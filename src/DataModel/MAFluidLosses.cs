/*
 * Records fluid loss volumes by category and applies them to a circulation system and to volume
 * accounting. ApplyToCS first removes the pit cleaning amount from the active system's water base
 * fluids, in proportion to their volumes. It then transfers the stored Total, less pit cleaning,
 * through TransfereVolume and recomputes tank levels. AddToVolumeAccounting adds each category to
 * its own accumulator, and GetName labels the action with the total and the volume unit.
 */
using System.Collections.Generic;
using System.Linq;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
    [RealisationOf("MAFluidLosses")]
    public class MAFluidLosses : CustomActionDetail
    {
        public MAFluidLosses(DMObjectList aList)
            : base(aList)
        { ; }

        public object GetTotal()
        {
            // Sums all eleven categories; sTotal reads the stored Total field instead, and that
            // field is what ApplyToCS uses.
            return sOilInCuttings + sSeepage + sShakers + sCentrifuge + sSpills + sPitCleaning + sSCE + sTripping + sLeftInHole + sFormation + sOthers;
        }

        public double sOilInCuttings
        {
            // Each category getter takes .Value on the nullable read, so an unset category throws.
            get { return this.GetDouble("OilInCuttings", true).Value; }
            set { this.SetValue("OilInCuttings", value, true); }
        }
        public double sSeepage
        {
            get { return this.GetDouble("Seepage", true).Value; }
            set { this.SetValue("Seepage", value, true); }
        }
        public double sShakers
        {
            get { return this.GetDouble("Shakers", true).Value; }
            set { this.SetValue("Shakers", value, true); }
        }
        public double sCentrifuge
        {
            get { return this.GetDouble("Centrifuge", true).Value; }
            set { this.SetValue("Centrifuge", value, true); }
        }
        public double sSpills
        {
            get { return this.GetDouble("Spills", true).Value; }
            set { this.SetValue("Spills", value, true); }
        }
        public double sPitCleaning
        {
            get { return this.GetDouble("PitCleaning", true).Value; }
            set { this.SetValue("PitCleaning", value, true); }
        }
        public double sSCE
        {
            get { return this.GetDouble("SCE", true).Value; }
            set { this.SetValue("SCE", value, true); }
        }
        public double sTripping
        {
            get { return this.GetDouble("Tripping", true).Value; }
            set { this.SetValue("Tripping", value, true); }
        }
        public double sLeftInHole
        {
            get { return this.GetDouble("LeftInHole", true).Value; }
            set { this.SetValue("LeftInHole", value, true); }
        }
        public double sFormation
        {
            get { return this.GetDouble("Formation", true).Value; }
            set { this.SetValue("Formation", value, true); }
        }
        public double sOthers
        {
            get { return this.GetDouble("Others", true).Value; }
            set { this.SetValue("Others", value, true); }
        }
        /// <summary>
        /// There is no setter here, and reading it does not call GetTotal.
        /// </summary>
        public double sTotal
        {
            get { return this.GetDouble("Total", true).Value; }
        }

        public override void ApplyToCS(CirculationSystem aSystem)
        {
            // Pit cleaning is taken only from products in the water base fluids group; other
            // products are left untouched.
            if (sPitCleaning > 0)
            {
                List<ProductContent> baseFluids = new List<ProductContent>();

                foreach (ProductContent pc in aSystem.ActiveSytem.Products)
                    if (pc.Product.ProductsGroup.ID == DMConstants.pg_BaseFluidsWater)
                        baseFluids.Add(pc);

                // w is the total water volume that the pit cleaning amount is shared across.
                double w = baseFluids.Sum(pc => pc.sVolume);

                // This throws before any product changes, so a failed check leaves volumes
                // unchanged; a w of 0 also lands here, which avoids dividing by zero below.
                if (w < sPitCleaning)
                    throw new ObjectCustomException(Owner, "Evaporation exceeds the total amount of water");

                // Each product loses the same fraction, sPitCleaning / w, of its own volume: 60
                // and 40 with pit cleaning 20 become 48 and 32, removing exactly 20.
                foreach (ProductContent pc in baseFluids)
                    pc.sVolume -= pc.sVolume * sPitCleaning / w;
            }

            // Pit cleaning is subtracted because it was already removed above; the remainder goes
            // to TransfereVolume with a null second argument and this action's owner.
            aSystem.ActiveSytem.TransfereVolume(sTotal - sPitCleaning, null, Owner);
            // This runs after both volume changes so the levels reflect them.
            aSystem.RecalculateActiveTanksLevel();
        }

        /// <summary>
        /// Values are added, not assigned, so several loss actions fed into one accounting object
        /// sum together; Total itself is not added.
        /// </summary>
        public override void AddToVolumeAccounting(VolumeAccounting aVolumeAccounting)
        {
            aVolumeAccounting.sShakerLosses += sShakers;
            aVolumeAccounting.sSCELosses += sSCE;
            aVolumeAccounting.sTripLosses += sTripping;
            aVolumeAccounting.sOilInCuttings += sOilInCuttings;
            aVolumeAccounting.sLossesInHole += sLeftInHole;
            aVolumeAccounting.sSeepage += sSeepage;
            aVolumeAccounting.sCentrifuge += sCentrifuge;
            aVolumeAccounting.sSpills += sSpills;
            aVolumeAccounting.sPitCleaning += sPitCleaning;
            aVolumeAccounting.sFormationLosses += sFormation;
            aVolumeAccounting.sOtherLosses += sOthers;
        }

        public override string GetName()
        {
            // For example, "Losses 12.5 (x)", where x is the abbreviation of the volume domain's
            // unit.
            return string.Format("Losses {0} ({1})", GetAsString("Total"), DataManager.GetMUAbreviation(DMConstants.domain_Volume));
        }
    }
}
