/*
 * Computes a formate mud solids analysis from Chlorides on the MPWaterBase owner and mud fields on
 * that owner's owner, chaining FormateMud formulas. The salt type and the salt weight percent give
 * brine density and water content. Brine density, mud weight, DSSG, oil content and BOSG give
 * brine volume percent, which leads to the corrected LGS and then to salt and total solids. Each
 * getter recomputes its inputs by calling the ones before it, so nothing is cached.
 */
using System;
using FormateMud = CalcLibrary.SolidsAnalysis.FormateMud;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel
{
    [RealisationOf("SolidsAnalysisFMUW")]
    public class SolidsAnalysisFMUW : DMObject
    {
        public Object GetWaterInBrineVolP()
        {
            return FormateMud.WaterContent(this.GetSaltType(), (double)GetSaltInBrineWeightP());
        }
        public Object GetSaltInBrineVolP()
        {
            // Salt volume is derived only from the water volume percent computed just above.
            return FormateMud.SaltContent((double)GetWaterInBrineVolP());
        }
        public Object GetSaltInBrineWeightP()
        {
            // Chlorides is checked on the owner before its .Value is read.
            ObjectValueIsNullException.Check(Owner, "Chlorides");
            return FormateMud.SaltWeightPercent(this.GetSaltType(), Owner.sChlorides.Value);
        }
        public Object GetBrineDensity()
        {
            return FormateMud.BrineDensity(this.GetSaltType(), (double)GetSaltInBrineWeightP());
        }
        public Object GetLGSCorrected()
        {
            // Corrected LGS depends on brine volume and oil content, so it pulls in the whole
            // chloride and density chain.
            return FormateMud.LGSCorrectedVolume((double)GetBrineVolP(), Owner.Owner.OilContent);
        }
        public Object GetLGSConc()
        {
            ObjectValueIsNullException.Check(Owner.Owner, "DSSG");

            return FormateMud.LGSConcentration((double)(GetLGSCorrected()), Owner.Owner.DSSG.Value);
        }
        public Object GetBrineVolP()
        {
            ObjectValueIsNullException.Check(Owner.Owner, "DSSG");
            // BOSG is demanded only when OilContent is positive; otherwise a null BOSG becomes 0.
            // It is multiplied by 1000 before being passed, while DSSG is passed as stored.
            if (Owner.Owner.OilContent > 0) ObjectValueIsNullException.Check(Owner.Owner, "BOSG");

            return FormateMud.BrineContentInMud(Owner.Owner.MudWeight, Owner.Owner.DSSG.Value, (double)GetBrineDensity(), Owner.Owner.OilContent, (Owner.Owner.BOSG ?? 0) * 1000);
        }
        public Object GetWaterVolP()
        {
            // Taken directly from the owner's owner, not computed from brine values.
            return Owner.Owner.WaterContent;
        }
        public Object GetSaltVolP()
        {            
            // Unlike the FMW analysis, the real oil content is passed here.
            return FormateMud.SaltContentInMud((double)GetLGSCorrected(), (double)GetWaterVolP(), Owner.Owner.OilContent);
        }
        public Object GetTotalSolids()
        {
            return FormateMud.TotalSolidsContent((double)GetLGSCorrected(), (double)GetSaltVolP());
        }


        public Byte SaltType
        {
            // Read with false as the flag and written without one, unlike the other fields;
            // GetSaltType casts this byte to the FormateMud salt type.
            get { return GetByte("SaltType", false).Value; }
            set { SetValue("SaltType", value); }
        }

        public Double WaterDensity
        {
            get { return GetDouble("WaterDensity", true).Value; }
            set { SetValue("WaterDensity", value, true); }
        }
        /// <summary>
        /// Stored value, null when unset; the FMUW business rule compares it with solids content,
        /// while GetLGSCorrected computes it fresh.
        /// </summary>
        public double? LGSCorrected
        {
            get
            {
                return GetDouble("LGSCorrected", true);
            }
        }
        public MPWaterBase Owner
        {
            // Narrows the base owner to MPWaterBase, or null for any other type; the Get methods
            // read Owner and Owner.Owner through it.
            get { return base.Owner as MPWaterBase; }
        }

        public CalcLibrary.SolidsAnalysis.FormateMud.SaltType GetSaltType()
        {
            return (CalcLibrary.SolidsAnalysis.FormateMud.SaltType)SaltType;
        }
        public SolidsAnalysisFMUW(DMObjectList aList) :
            base(aList)
        { }
    }
}
