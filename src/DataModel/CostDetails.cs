/*
 * Computes cost figures for the owning CostOption, one figure per cost-details type, plus cost per
 * depth and cost per volume, each wrapped in a CalcVal around a private calculation method.
 * CostDetailsType chooses which sum CalcCost returns, which completeness check GetIsCalculated
 * runs and which error text GetCalculationErrorMessage builds. Sums come from the option's total
 * material estimate and additional costs, or from its manually entered figures when the well draft
 * uses manual cost entry. The second namespace holds business rules that each judge one
 * cost-details type, using the stored IsCalculated and CalculationErrorMessage attributes.
 */
using System;
using Kernel;
using Kernel.Data;

namespace DataModel
{
    [RealisationOf("CostDetails")]
    public class CostDetails : DMObjectEx
    {
        /// <summary>
        /// Attribute code read from each product package quantity cost when its error text is
        /// built.
        /// </summary>
        protected string ppqCostAttrCode = "Cost";
        /// <summary>
        /// Attribute whose value list supplies the display name of each cost-details type in error
        /// messages.
        /// </summary>
        protected string cdTypeAttrCode = "CostDetailsType";
        /// <summary>
        /// Placeholders: the cost attribute's display name, the item list's descriptor name, the
        /// item name, then the item's Cost value read as a string.
        /// </summary>
        protected string PPQCCostCalcErrorMsg = "Impossible to calculate {0} of {1} '{2}'.\n{3}";
        /// <summary>
        /// Placeholders: the cost-details type's display name, then the underlying error text.
        /// </summary>
        protected string CostDetailsCostCalcErrorMsg = "Impossible to correctly calculate the {0}.\n{1}";
        
        private CalcVal cvCost;
        private CalcVal cvCostPerDepth;
        private CalcVal cvCostPerVolume;

        /// <summary>
        /// Each CalcVal gets this object and a delegate to one private Calc method, and GetCost,
        /// GetCostPerDepth and GetCostPerVolume read through them.
        /// </summary>
        public CostDetails(DMObjectList aList) : base(aList) 
        {
            cvCost = new CalcVal(this, new CalcValueProc(CalcCost));
            cvCostPerDepth = new CalcVal(this, new CalcValueProc(CalcCostPerDepth));
            cvCostPerVolume = new CalcVal(this, new CalcValueProc(CalcCostPerVolume));
        }

        #region Properties
        
		public System.Nullable<double> sCostPerDepth
		{
			get { return this.GetDouble("CostPerDepth", true); }
			set { this.SetValue("CostPerDepth", value, true);}
		}

		public System.Nullable<double> sCostPerVolume
		{
			get { return this.GetDouble("CostPerVolume", true); }
			set { this.SetValue("CostPerVolume", value, true);}
		}

        public double Cost
		{
			// Value throws if the stored Cost is null, so Cost must be set before the per-depth
			// and per-volume methods read it.
			get { return this.GetDouble("Cost",true).Value; }
			set { this.SetValue("Cost", value, true);}
		}
        
		public bool IsCalculated
		{
			get {return this.GetBoolean("IsCalculated").Value; }
		}

		public byte CostDetailsType
		{
			// Value throws if the type is unset; every calculation branches on this byte.
			get { return this.GetByte("CostDetailsType", false).Value; }
            set { this.SetValue(cdTypeAttrCode, value);}
		}        

        public string CalculationErrorMessage
        {
            get { return this.GetAsString("CalculationErrorMessage"); }
        }
        #endregion

        #region Calculation
        

        /// <summary>
        /// Under manual entry the total is maintenance plus mixing, for example 500 + 200 = 700;
        /// otherwise it sums sTotalCost over each product usage in the estimate.
        /// </summary>
        private double GetTotalCost()
        {
            if (CostOption.DesignInterval.WellDraft.ManualCostEntering)
                return CostOption.MMaintCost + CostOption.MMixingCost;
            double result = 0;
            foreach (TotalProductUsage tpu in CostOption.TotalMaterialEstimate)
                result += tpu.sTotalCost;
            return result;
        }
        
        /// <summary>
        /// Under manual entry the mixing figure is returned directly; otherwise it sums sMixCost
        /// over the estimate.
        /// </summary>
        private double GetMixingMudCost()
        {
            if (CostOption.DesignInterval.WellDraft.ManualCostEntering)
                return CostOption.MMixingCost;
            double result = 0;
            
            foreach (TotalProductUsage tpu in CostOption.TotalMaterialEstimate)
                result += tpu.sMixCost;
            
            return result;
        }
        
        /// <summary>
        /// A missing cost counts as 0, so an incomplete list still sums; IsAdditionalCostCalculated
        /// reports that case separately.
        /// </summary>
        private double GetAdditionalCost()
        {
            if (CostOption.DesignInterval.WellDraft.ManualCostEntering)
                return CostOption.MAdditionalCost;
            double result = 0;
            foreach (AdditionalChargeAmount aca in CostOption.AdditionalCosts)
                result += aca.Cost.HasValue ? aca.Cost.Value : 0;
            
            return result;
        }
        
        /// <summary>
        /// Under manual entry credit fluids contribute 0, because no manual figure is read for
        /// them; otherwise sFCCost is summed.
        /// </summary>
        private double GetCreditFluidsCost()
        {
            if (CostOption.DesignInterval.WellDraft.ManualCostEntering)
                return 0;
            double result = 0;
            
            foreach (TotalProductUsage tpu in CostOption.TotalMaterialEstimate)
                result += tpu.sFCCost;

            return result;
        }
        
        /// <summary>
        /// Received fluids follow the same pattern as credit fluids, summing sFRCost and giving 0
        /// under manual entry.
        /// </summary>
        private double GetReceivedFluidsCost()
        {
            if (CostOption.DesignInterval.WellDraft.ManualCostEntering)
                return 0;
            double result = 0;
                           
            foreach (TotalProductUsage tpu in CostOption.TotalMaterialEstimate)
                result += tpu.sFRCost;
            
            return result;
        }
        
        /// <summary>
        /// Under manual entry the maintenance figure is returned directly; otherwise sMaintCost is
        /// summed.
        /// </summary>
        private double GetFluidMaintenanceCost()
        {
            if (CostOption.DesignInterval.WellDraft.ManualCostEntering)
                return CostOption.MMaintCost;
            double result = 0;
                       
            foreach (TotalProductUsage tpu in CostOption.TotalMaterialEstimate)
                result += tpu.sMaintCost;
            
            return result;
        }
        
        /// <summary>
        /// For example, a total of 700 and additional costs of 50 give 750.
        /// </summary>
        private double GetTotalWithAdditionalCost()
        {
            return GetTotalCost() + GetAdditionalCost();
        }

        #region Cost Calculated Checks
        
        /// <summary>
        /// An empty Error on the estimate is taken as success; every fluid and material check below
        /// fails first when it does not hold.
        /// </summary>
        private bool IsTMECalculated
        {
            get {return CostOption.TotalMaterialEstimate.Error == string.Empty;}
        }

        /// <summary>
        /// Calculated only when received, credit, mixing and maintenance costs all are; additional
        /// costs take no part here.
        /// </summary>
        private bool IsTotalCostCalculated
        {
            get
            {
                if (!IsReceivedFluidsCostCalculated ||
                    !IsCreditFluidsCostCalculated ||
                    !IsMixingMudCostCalculated ||
                    !IsFluidMaintenanceCostCalculated)
                    return false;
                else 
                    return true;
            }
        }

        /// <summary>
        /// An empty additional-cost list counts as calculated; one entry without a cost fails it.
        /// </summary>
        private bool IsAdditionalCostCalculated
        {
            get
            {
                foreach (AdditionalChargeAmount aca in CostOption.AdditionalCosts)
                {
                    if (!aca.Cost.HasValue)
                        return false;
                }
                
                return true;
            }
        }

        /// <summary>
        /// A missing FluidMixing counts as calculated. Otherwise each base fluid and weighting
        /// material that is present, and every product concentration, must have a cost.
        /// </summary>
        private bool IsMixingMudCostCalculated
        {
            get
            {
                if (!IsTMECalculated)
                    return false;

                FluidMixing fm = CostOption.FluidMixing;
                if (fm != null)
                {
                    if ((fm.BaseOilFluid != null && !fm.BaseOilFluid.Cost.HasValue) ||
                        (fm.BaseWaterFluid != null && !fm.BaseWaterFluid.Cost.HasValue) ||
                        (fm.WeightingMaterial != null && !fm.WeightingMaterial.Cost.HasValue))
                        return false;

                    foreach (ProductConcentration pc in fm.ProductsConcentration) 
                    {
                        if (!pc.Cost.HasValue)
                            return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// An empty credit-fluid list passes once the estimate computed.
        /// </summary>
        private bool IsCreditFluidsCostCalculated
        {
            get
            {
                if (!IsTMECalculated)
                    return false;

                foreach (FluidAmount fa in CostOption.CreditFluids)
                {
                    if (!fa.Cost.HasValue)
                        return false;   
                }
                return true;
            }
        }

        private bool IsReceivedFluidsCostCalculated
        {
            get 
            {
                if (!IsTMECalculated)
                    return false;

                foreach (FluidAmount fa in CostOption.RecievedFluids)
                {
                    if (!fa.Cost.HasValue)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// A missing FluidMaintenance counts as calculated. Otherwise the weighting material, if
        /// present, and every treatment and dilution product must have a cost.
        /// </summary>
        private bool IsFluidMaintenanceCostCalculated
        {
            get
            {
                if (!IsTMECalculated)
                    return false;

                FluidMaintenance fm = CostOption.FluidMaintenance;
                if (fm != null)
                {
                    if (fm.WeightingMaterial != null && !fm.WeightingMaterial.Cost.HasValue)
                        return false;

                    foreach (ProductConcentration pc in fm.TreatmentProducts)
                    {
                        if (!pc.Cost.HasValue)
                            return false;
                    }

                    foreach (ProductVolume pv in fm.DilutionProducts)
                    {
                        if (!pv.Cost.HasValue)
                            return false;
                    }
                }
                return true;   
            }
        }

        /// <summary>
        /// Needs both the additional costs and the total cost, so one missing item anywhere makes
        /// it false.
        /// </summary>
        private bool IsTotalWithAdditionalCostCalculated
        {
            get
            {
                if (!IsAdditionalCostCalculated || !IsTotalCostCalculated)
                    return false;
                return true;  
            }
        }
        #endregion


        #region Cost Calculation Error Messages

        private string TMECalcErrorMsg
        {
            get
            {
                if (CostOption.TotalMaterialEstimate.Error != string.Empty)
                    return CostOption.TotalMaterialEstimate.Error;
                return string.Empty;
            }
        }

        /// <summary>
        /// Reports only the first failing part, in the order received, credit, mixing, maintenance,
        /// and wraps it with the total-cost type name; it is empty when all parts pass.
        /// </summary>
        private string TotalCostCalcErrorMsg()
        {
            string result = String.Empty;

            if (!IsReceivedFluidsCostCalculated)
                result = ReceivedFluidsCostCalcErrorMsg();
            else if (!IsCreditFluidsCostCalculated)
                result = CreditFluidsCostCalcErrorMsg();
            else if(!IsMixingMudCostCalculated)
                result = MixingMudCostCalcErrorMsg();
            else if(!IsFluidMaintenanceCostCalculated)
                result = FluidMaintenanceCostCalcErrorMsg();
            
            // The inner message is already wrapped with its own type name, so a failure in
            // received fluids reads as a total-cost error around a received-fluids error around
            // the item text.
            return GetCalcErrorMsg(result, DMConstants.cdt_TotalCost);
        }

        /// <summary>
        /// Tests in the same order as IsMixingMudCostCalculated, so the message names the first
        /// item that check fails on.
        /// </summary>
        private string MixingMudCostCalcErrorMsg()
        {
            string result = String.Empty;
            if (!IsTMECalculated)
                result = TMECalcErrorMsg;
            else
            {
                FluidMixing fm = CostOption.FluidMixing;
                if (fm != null)
                {
                    if (fm.BaseOilFluid != null && !fm.BaseOilFluid.Cost.HasValue)
                        result = GetPPQCCostCalcErrorMsg(fm.BaseOilFluid);
                    else if (fm.BaseWaterFluid != null && !fm.BaseWaterFluid.Cost.HasValue)
                        result = GetPPQCCostCalcErrorMsg(fm.BaseWaterFluid);
                    else if (fm.WeightingMaterial != null && !fm.WeightingMaterial.Cost.HasValue)
                        result = GetPPQCCostCalcErrorMsg(fm.WeightingMaterial);
                    else
                    {
                        foreach (ProductConcentration pc in fm.ProductsConcentration) 
                        {
                            if (!pc.Cost.HasValue)
                            {
                                result = GetPPQCCostCalcErrorMsg(pc);
                                // Only the first uncosted product is reported.
                                break;
                            }
                        }
                    }
                }
            }
            return GetCalcErrorMsg(result, DMConstants.cdt_MixingMudCost);
        }

        private string AdditionalCostCalcErrorMsg()
        {
            string result = string.Empty;
            foreach (AdditionalChargeAmount aca in CostOption.AdditionalCosts)
            {
                if (!aca.Cost.HasValue)
                {
                    // The entry's raw Cost attribute text becomes the message, not the PPQC format
                    // used for fluids and products.
                    result = aca["Cost"];
                    break;
                }
            }
            return GetCalcErrorMsg(result, DMConstants.cdt_AdditionalCost);
        }

        /// <summary>
        /// An estimate error is reported before any fluid entry is inspected.
        /// </summary>
        private string CreditFluidsCostCalcErrorMsg()
        {
            string result = string.Empty;
            if (!IsTMECalculated)
            {
                result = TMECalcErrorMsg;
            }
            else
            {
                foreach (FluidAmount fa in CostOption.CreditFluids)
                {
                    if (!fa.Cost.HasValue)
                    {
                        result = GetPPQCCostCalcErrorMsg(fa);
                        break;
                    }
                }
            }
            return GetCalcErrorMsg(result, DMConstants.cdt_CreditFluidsCost);
        }

        /// <summary>
        /// Same shape as the credit-fluid message, but over received fluids.
        /// </summary>
        private string ReceivedFluidsCostCalcErrorMsg()
        {
            string result = string.Empty;
            if (!IsTMECalculated)
            {
                result = TMECalcErrorMsg;
            }
            else
            {
                foreach (FluidAmount fa in CostOption.RecievedFluids)
                {
                   if (!fa.Cost.HasValue)
                   {
                       result = GetPPQCCostCalcErrorMsg(fa);
                       break;
                   }
                }
            }
            return GetCalcErrorMsg(result, DMConstants.cdt_ReceivedFluidsCost);
        }

        private string FluidMaintenanceCostCalcErrorMsg()
        {
            string result = string.Empty;
            if (!IsTMECalculated)
            {
                result = TMECalcErrorMsg;
            }
            else
            {
                FluidMaintenance fm = CostOption.FluidMaintenance;
                if (fm != null)
                {
                    if (fm.WeightingMaterial != null && !fm.WeightingMaterial.Cost.HasValue)
                        result = GetPPQCCostCalcErrorMsg(fm.WeightingMaterial);
                    else
                    {
                        foreach (ProductConcentration pc in fm.TreatmentProducts)
                        {
                            if (!pc.Cost.HasValue)
                            {
                                result = GetPPQCCostCalcErrorMsg(pc);
                                break;
                            }
                        }
                    }
                    // Dilution products are searched only when the weighting material and
                    // treatment products produced no message.
                    if (result == string.Empty)
                    {
                        foreach (ProductVolume pv in fm.DilutionProducts)
                        {
                            if (!pv.Cost.HasValue)
                            {
                                result = GetPPQCCostCalcErrorMsg(pv);
                                break;
                            }
                        }
                    }                               
                } 
            }

            return GetCalcErrorMsg(result, DMConstants.cdt_FluidMaintenanceCost);
        }

        /// <summary>
        /// A failure in additional costs takes precedence over one in the total cost.
        /// </summary>
        private string TotalWithAdditionalCostCalcErrorMsg()
        {
            string result = string.Empty;

            if (!IsAdditionalCostCalculated)
                result = AdditionalCostCalcErrorMsg();
            else if (!IsTotalCostCalculated)
                result = TotalCostCalcErrorMsg();

            return GetCalcErrorMsg(result, DMConstants.cdt_TotalWithAdditionalCost);
        }


        /// <summary>
        /// An empty eMsg passes through unchanged, so empty always means no error. Otherwise the
        /// type's display name is found in the CostDetailsType attribute's value list, indexed by
        /// the type byte, and eMsg is placed under it.
        /// </summary>
        private string GetCalcErrorMsg(string eMsg, byte cdType)
        {
            if (eMsg != string.Empty)
                return string.Format(CostDetailsCostCalcErrorMsg, Attribute(cdTypeAttrCode).ValueList[cdType], eMsg);

            return eMsg;
        }

        /// <summary>
        /// Gives empty text when the item has a cost; the callers only pass items already found
        /// without one.
        /// </summary>
        private string GetPPQCCostCalcErrorMsg(ProductPackageQuantityCost PPQC)
        {
            if (!PPQC.Cost.HasValue)
            {
                return string.Format(PPQCCostCalcErrorMsg, PPQC.AttributeName(ppqCostAttrCode), PPQC.List.Descriptor.Name, PPQC.Name, PPQC[ppqCostAttrCode]);
            }
            return string.Empty;
        }
        #endregion
        
        /// <summary>
        /// Returns a boxed bool chosen by type; an unknown type counts as calculated.
        /// </summary>
        public object GetIsCalculated()
        {
            if (this.CostDetailsType == DMConstants.cdt_ReceivedFluidsCost)
                return IsReceivedFluidsCostCalculated;
            if (this.CostDetailsType == DMConstants.cdt_CreditFluidsCost)
                return IsCreditFluidsCostCalculated;
            if (this.CostDetailsType == DMConstants.cdt_MixingMudCost)
                return IsMixingMudCostCalculated;
            if (this.CostDetailsType == DMConstants.cdt_FluidMaintenanceCost)
                return IsFluidMaintenanceCostCalculated;
            if (this.CostDetailsType == DMConstants.cdt_AdditionalCost)
                return IsAdditionalCostCalculated;
            if (this.CostDetailsType == DMConstants.cdt_TotalCost)
                return IsTotalCostCalculated;
            if (this.CostDetailsType == DMConstants.cdt_TotalWithAdditionalCost)
                return IsTotalWithAdditionalCostCalculated;
            return true;
        }

        /// <summary>
        /// An unknown type gives empty text, matching a calculated result.
        /// </summary>
        public object GetCalculationErrorMessage()
        {
            if (this.CostDetailsType == DMConstants.cdt_ReceivedFluidsCost)
                return ReceivedFluidsCostCalcErrorMsg();
            if (this.CostDetailsType == DMConstants.cdt_CreditFluidsCost)
                return CreditFluidsCostCalcErrorMsg();
            if (this.CostDetailsType == DMConstants.cdt_MixingMudCost)
                return MixingMudCostCalcErrorMsg();
            if (this.CostDetailsType == DMConstants.cdt_FluidMaintenanceCost)
                return FluidMaintenanceCostCalcErrorMsg();
            if (this.CostDetailsType == DMConstants.cdt_AdditionalCost)
                return AdditionalCostCalcErrorMsg();
            if (this.CostDetailsType == DMConstants.cdt_TotalCost)
                return TotalCostCalcErrorMsg();
            if (this.CostDetailsType == DMConstants.cdt_TotalWithAdditionalCost)
                return TotalWithAdditionalCostCalcErrorMsg();
            return string.Empty;
        }

        /// <summary>
        /// Delegate target for cvCost; it returns a boxed double, and 0 for an unknown type.
        /// </summary>
        object CalcCost()
        {
            if (this.CostDetailsType == DMConstants.cdt_ReceivedFluidsCost)
                return GetReceivedFluidsCost();
            if (this.CostDetailsType == DMConstants.cdt_CreditFluidsCost)
                return GetCreditFluidsCost();
            if (this.CostDetailsType == DMConstants.cdt_MixingMudCost)
                return GetMixingMudCost();
            if (this.CostDetailsType == DMConstants.cdt_FluidMaintenanceCost)
                return GetFluidMaintenanceCost();
            if (this.CostDetailsType == DMConstants.cdt_AdditionalCost)
                return GetAdditionalCost();
            if (this.CostDetailsType == DMConstants.cdt_TotalCost)
                return GetTotalCost();
            if (this.CostDetailsType == DMConstants.cdt_TotalWithAdditionalCost)
                return GetTotalWithAdditionalCost();
            return 0d;
        }

        /// <summary>
        /// A zero cost returns 0 before the final well construction is built, so no construction
        /// error can surface then.
        /// </summary>
        object CalcCostPerDepth()
        {
            if (Cost == 0)
                return 0d;

            // When the final well construction did not calculate, its BuildException message is
            // carried into this exception.
            DIWellConstruction FDIWC = DesignInterval.GetFinalWC(false);
            if (!FDIWC.Calculated)
                throw new System.ApplicationException(String.Format("Impossible to calculate {0}.\n{1}", AttributeName("CostPerDepth"), FDIWC.BuildException.Message));

            // For example, cost 12000 over an interval from 1000 to 2500 measured depth gives
            // 12000 / 1500 = 8 per depth unit.
            return Cost / (DesignInterval.sBottomMD - DesignInterval.sTopMD.Value);
        }

        /// <summary>
        /// A zero cost returns 0 before any volume is read.
        /// </summary>
        object CalcCostPerVolume()
        {
            double volume = 0;

            if (Cost == 0)
                return 0d;

            try
            {
                // Per-volume cost is not computed for additional, credit or received costs; they
                // give 0.
                if (this.CostDetailsType == DMConstants.cdt_AdditionalCost ||
                   this.CostDetailsType == DMConstants.cdt_CreditFluidsCost ||
                   this.CostDetailsType == DMConstants.cdt_ReceivedFluidsCost)
                    return 0d;

                else if (this.CostDetailsType == DMConstants.cdt_MixingMudCost)
                    volume = CostOption.GetFluidMixingVolume();

                else if (this.CostDetailsType == DMConstants.cdt_FluidMaintenanceCost)
                    volume = CostOption.GetFluidMaintenanceFinalVolume();

                else if (this.CostDetailsType == DMConstants.cdt_TotalCost ||
                         this.CostDetailsType == DMConstants.cdt_TotalWithAdditionalCost)
                   volume = CostOption.GetRecievedFluidsVolume() -
                             CostOption.GetCreditFluidsVolume() +
                             CostOption.GetFluidMixingVolume() +
                             CostOption.GetFluidMaintenanceAppliedVolume();
                else
                    throw new ObjectValueCustomException(this, "CostDetailType", "Unknown cost detail type");
                // For the two total types the volume is received minus credit plus mixing plus
                // maintenance applied, for example 100 − 20 + 50 + 30 = 160, so a cost of 8000
                // gives 50 per unit volume.
                return Cost / volume;
            }
            catch (System.Exception e)
            {
                // Any failure inside, including the unknown-type exception and errors from the
                // volume getters, is rethrown as an ApplicationException that names the
                // CostPerVolume attribute.
                throw new System.ApplicationException(String.Format("Impossible to calculate {0}.\n{1}", AttributeName("CostPerVolume"), e.Message));
            }
        }

        /// <summary>
        /// Each public getter reads through its CalcVal, which calls the matching Calc method.
        /// </summary>
        public object GetCost()
        {
            return cvCost.GetCalcValue();
        }

        public object GetCostPerDepth()
        {
           return cvCostPerDepth.GetCalcValue();
        }

        public object GetCostPerVolume()
        {
            return cvCostPerVolume.GetCalcValue();
        }
        
        #endregion
        /// <summary>
        /// Every sum and check above reads through this owner, so a CostDetails needs an owning
        /// CostOption before it can compute.
        /// </summary>
        public CostOption CostOption 
        {
            get { return this.Owner as CostOption; }
        }

        public DesignInterval DesignInterval 
        {
            get { return (CostOption == null) ? null : CostOption.DesignInterval; }
        }
    }

}

namespace DataModel.BusinessRules
{
    /// <summary>
    /// Resolves the source to CostDetails, either directly or as the owner of a DMLink; Check
    /// throws BRCantBeApliedException for any other source.
    /// </summary>
    public class BR_CostDetail : CustomBusinessRule
    {
        protected string cdTypeAttrCode = "CostDetailsType";
        protected string ErrorCostCalculatedMessage = "Impossible to correctly calculate the {0}.\n{1}";

        public virtual bool DoCheck (CostDetails CD)
        { return true; }

        public virtual string DoGetMessage(string brName, CostDetails CD)
        {
            return "";
        }

        public override bool Check(Kernel.Description.BusinessRule aBusinessRule, object aDataSource)
        {
            CostDetails aCostDetails = aDataSource as CostDetails;
            // A link source is judged through its owner.
            aCostDetails = ((aCostDetails == null) && (aDataSource is Kernel.Data.DMLink)) ? (aDataSource as Kernel.Data.DMLink).Owner as CostDetails : aCostDetails;
            if (aCostDetails != null)
                return DoCheck(aCostDetails);
            else
                throw new BRCantBeApliedException(aBusinessRule, aDataSource); 

        }

        public override string GetMessage(Kernel.Description.BusinessRule aBusinessRule, object aDataSource)
        {
            CostDetails aCostDetails = aDataSource as CostDetails;
            aCostDetails = ((aCostDetails == null) && (aDataSource is Kernel.Data.DMLink)) ? (aDataSource as Kernel.Data.DMLink).Owner as CostDetails : aCostDetails;
            return DoGetMessage(aBusinessRule.Name, aCostDetails);
        }
    }

    [RealisationOf("BR_CostDetail_Cost_IsTotalCorrectlyCalculated")]
    public class BR_CostDetail_Cost_IsTotalCorrectlyCalculated: BR_CostDetail
    {
        /// <summary>
        /// Any other type passes, so each rule judges only its own type; a mixing-mud object, for
        /// example, always passes this total-cost rule.
        /// </summary>
        public override bool DoCheck(CostDetails CD)
        {
            return ((CD.CostDetailsType != DMConstants.cdt_TotalCost) || CD.IsCalculated);
        }

        public override string DoGetMessage(string brName, CostDetails CD)
        {
            // Returns the stored CalculationErrorMessage attribute, not a message freshly built by
            // CostDetails.
            if (CD.CostDetailsType == DMConstants.cdt_TotalCost)
                return CD.CalculationErrorMessage;
            return string.Empty;
        }
    }

    [RealisationOf("BR_CostDetail_Cost_IsMixingMudCorrectlyCalculated")]
    public class BR_CostDetail_Cost_IsMixingMudCorrectlyCalculated: BR_CostDetail
    {
        public override bool DoCheck(CostDetails CD)
        {
            return ((CD.CostDetailsType != DMConstants.cdt_MixingMudCost) || CD.IsCalculated);
        }

        public override string DoGetMessage(string brName, CostDetails CD)
        {
            if (CD.CostDetailsType == DMConstants.cdt_MixingMudCost)
                return CD.CalculationErrorMessage;
            return string.Empty;
        }
    }

    [RealisationOf("BR_CostDetail_Cost_IsMaintenanceCorrectlyCalculated")]
    public class BR_CostDetail_Cost_IsMaintenanceCorrectlyCalculated: BR_CostDetail
    {
        public override bool DoCheck(CostDetails CD)
        {
            return ((CD.CostDetailsType != DMConstants.cdt_FluidMaintenanceCost) || CD.IsCalculated);
        }

        public override string DoGetMessage(string brName, CostDetails CD)
        {
            if (CD.CostDetailsType == DMConstants.cdt_FluidMaintenanceCost)
                return CD.CalculationErrorMessage;
            return string.Empty;
        }
    }

    [RealisationOf("BR_CostDetail_Cost_IsAdditionalCostCorrectlyCalculated")]
    public class BR_CostDetail_Cost_IsAdditionalCostCorrectlyCalculated: BR_CostDetail
    {
        public override bool DoCheck(CostDetails CD)
        {
            return ((CD.CostDetailsType != DMConstants.cdt_AdditionalCost) || CD.IsCalculated);
        }

        public override string DoGetMessage(string brName, CostDetails CD)
        {
            if (CD.CostDetailsType == DMConstants.cdt_AdditionalCost)
                return CD.CalculationErrorMessage;
            return string.Empty;
        }
    }

    [RealisationOf("BR_CostDetail_Cost_IsTotalWithAdditionalCorrectlyCalculated")]
    public class BR_CostDetail_Cost_IsTotalWithAdditionalCorrectlyCalculated: BR_CostDetail
    {
        public override bool DoCheck(CostDetails CD)
        {
            return ((CD.CostDetailsType != DMConstants.cdt_TotalWithAdditionalCost) || CD.IsCalculated);
        }

        public override string DoGetMessage(string brName, CostDetails CD)
        {
            if (CD.CostDetailsType == DMConstants.cdt_TotalWithAdditionalCost)
                return CD.CalculationErrorMessage;
            return string.Empty;
        }
    }
}
