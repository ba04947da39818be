/*
 * Builds calculated lists for a drilling interval from the mud reports held by the interval's
 * owner. CollectDataFromReports.InternalCalculate selects each report whose DrillingIntervalLink
 * points at the owning interval and passes it to the abstract GetDataFromReport. Subclasses use
 * that call to add product usage, additional charges or mud property ranges to this list.
 * AI_MudProperties first creates one MudAttributeRange for each entry in its Parameters table. It
 * then widens those ranges with every reading it finds and deletes two of them at the end.
 * AI_VolumeMovement does not walk the reports: it copies the accumulated volume accounting of the
 * last mud report.
 */
using System;
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel.CalcLists {
    /// <summary>
    /// Base for lists built from mud reports; subclasses supply only the per-report step.
    /// </summary>
    public abstract class CollectDataFromReports : CustomAICalcList {
        protected abstract void GetDataFromReport(MudReport aMudReport);

        public CollectDataFromReports(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
            : base(aDatamanger, aOwner, aDescriptor) {
        }
        
        /// <summary>
        /// Reports are matched by comparing the link's ObjectID with the owner's ID, not by object
        /// reference. Reports that belong to other intervals are skipped, and a report list with no
        /// matches leaves the list as the subclass prepared it.
        /// </summary>
        protected override void InternalCalculate() {
            DMObjectList mRs = this.Owner.Owner.MudReports;
            foreach (MudReport iMR in mRs) {
                if (iMR.DrillingIntervalLink.ObjectID == this.Owner.ID)
                    this.GetDataFromReport(iMR);
            }
        }
    }

    [RealisationOf("AI_UsedChemicals")]
    public class AI_UsedChemicals : CollectDataFromReports {
        public AI_UsedChemicals(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
            : base(aDatamanger, aOwner, aDescriptor) {
        }

        /// <summary>
        /// Each daily usage is added with two quantities. The charged quantity is DailyWithCost
        /// plus FromNAWithCost, and the free quantity is DailyFree plus FromNAFree. For example, 4
        /// and 1 charged with 2 and 0 free add 5 charged and 2 free, together with the product
        /// price converted to double.
        /// </summary>
        protected override void GetDataFromReport(MudReport aMudReport) {
            foreach (DailyProductUsage iDPU in aMudReport.UsedChemicals)
                ProductUsage.Add(this, iDPU.Product, iDPU.Package, iDPU.DailyWithCost + iDPU.FromNAWithCost,
                                       iDPU.DailyFree + iDPU.FromNAFree, (double)iDPU.GetPrice());
        }
    }

    [RealisationOf("AI_ReceivedMuds")]
    public class AI_ReceivedMuds : CollectDataFromReports {
        public AI_ReceivedMuds(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
            : base(aDatamanger, aOwner, aDescriptor) {
        }

        /// <summary>
        /// Uses the same charged and free split as AI_UsedChemicals, taken from the report's
        /// received muds.
        /// </summary>
        protected override void GetDataFromReport(MudReport aMudReport) {
            foreach (DailyProductUsage iDPU in aMudReport.RecievedMuds)
                ProductUsage.Add(this, iDPU.Product, iDPU.Package, iDPU.DailyWithCost + iDPU.FromNAWithCost,
                                        iDPU.DailyFree + iDPU.FromNAFree, (double)iDPU.GetPrice());
        }
    }

    [RealisationOf("AI_ReturnedMuds")]
    public class AI_ReturnedMuds : CollectDataFromReports {
        public AI_ReturnedMuds(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
            : base(aDatamanger, aOwner, aDescriptor) {
        }

        /// <summary>
        /// Uses the same charged and free split, taken from the report's returned muds.
        /// </summary>
        protected override void GetDataFromReport(MudReport aMudReport) {
            foreach (DailyProductUsage iDPU in aMudReport.ReturnedMuds)
                ProductUsage.Add(this, iDPU.Product, iDPU.Package, iDPU.DailyWithCost + iDPU.FromNAWithCost,
                                       iDPU.DailyFree + iDPU.FromNAFree, (double)iDPU.GetPrice());
        }
    }

    [RealisationOf("AI_AdditionalCosts")]
    public class AI_AdditionalCosts : CollectDataFromReports {
        public AI_AdditionalCosts(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
            : base(aDatamanger, aOwner, aDescriptor) {
        }

        /// <summary>
        /// Copies each additional charge with its quantity and no price, unlike the product usage
        /// lists.
        /// </summary>
        protected override void GetDataFromReport(MudReport aMudReport) {
            foreach (AdditionalChargeAmount iACA in aMudReport.AdditionalCosts)
                AdditionalChargeAmount.Add(this, iACA.AdditionalCharge, iACA.Quantity);
        }
    }

    [RealisationOf("AI_MudProperties")]
    public class AI_MudProperties : CollectDataFromReports {
        /// <summary>
        /// Position j in this table is also the position of the range that InternalCalculate
        /// creates for it, so the indexes passed to AddValue refer to these slots. Each value is
        /// looked up as an object ID in DM_MudAttributes. Reordering or inserting entries shifts
        /// every later index, including slot 25 and the last slot, which are deleted after
        /// collection.
        /// </summary>
        private static long[] Parameters = new long[] { 
                                                         6000, //0 - 'Suction Temperature' (6000)
                                                         1000, //1 - 'Mud Weight' (1000)
                                                         8000, //2 - 'Funnel Viscosity' (8000)
                                                         22000, //3 - 'Plastic Viscosity' (22000)
                                                         2000, //4 - 'Yield Point' (2000)
                                                         3000, //5 - 'Low Shear Yield Point' (3000)
                                                         9000, //6 - 'Gel Strength 10 sec' (9000)
                                                         10000, //7 - 'Gel Strength 10 min' (10000)
                                                         77000, //8 - 'Gel Strength 30 min'
                                                         4000, //9 - 'API Fluid Loss' (4000)
                                                         5000, //10 - 'HT/HP' (5000)
                                                         13000, //11 - 'API Cake' (13000)
                                                         76000, //12 - 'HT/HP Cake' (76000)
                                                         14000, //13 - 'Sand Content' (14000)
                                                         15000, //14 - 'Oil Content' (15000)
                                                         16000, //15 - 'Water Content' (16000)
                                                         21000, //16 - 'Solids Content' (21000)
                                                         43000, //17 - 'Corrected Solids' WBM(43000)
                                                         27000, //18 - 'PH' (27000)
                                                         61000, //19 - 'CEC of Mud' (61000)
                                                         29000, //20 - 'Pm' (29000)
                                                         30000, //21 - 'Pf' (30000)
                                                         31000, //22 - 'Mf' (31000)
                                                         32000, //23 - 'Chlorides' (32000)
                                                         33000, //24 - 'Total Hardness' (33000)
                                                         59000, //25 - 'ExcessLime' WBM(59000)
                                                         26000, //26 - 'Alkalinity' OBM(26000)
                                                         24000, //27 - 'ExcessLime' OBM(24000)
                                                         25000, //28 - 'Emulsion Stability' OBM(25000)
                                                         23000, //29 - 'Oil Ratio' OBM(23000)
                                                         12000, //30 - 'Water Ratio' OBM(12000)
                                                         11000, //31 - 'CaCl2 Concentration' OBM(11000)
                                                         62000, //32 - 'CaCl2 Brine Concentration' OBM(62000)
                                                         51000, //33 - 'Bentonite (Vol.% of solids)' WBM(51000)
                                                         52000, //34 - 'Bentonite' WBM(52000)
                                                         54000, //35 - 'LGS (Vol.% of solids)' OBM(54000)
                                                         55000, //36 - 'LGS' OBM(55000)
                                                         45000, //37 - 'HGS (Vol.% of solids)' OBM(45000)
                                                         46000, //38 - 'HGS' OBM(46000)
                                                         58000 //39 - 'Total lime content' OBM(58000)
                                                     };

        public AI_MudProperties(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
            : base(aDatamanger, aOwner, aDescriptor) {
        }
        
        /// <summary>
        /// Widens the range at aIndex so that it covers aValue. A null value changes nothing, and
        /// the first non-null value sets both bounds. For example, readings 1.20, null, 1.10 and
        /// 1.35 leave the lower bound at 1.10 and the upper bound at 1.35.
        /// </summary>
        private void AddValue( int aIndex, double? aValue) {
            MudAttributeRange range = this[aIndex] as MudAttributeRange;
            if ( range.sLowerBound != null && aValue != null )
                range.sLowerBound = Math.Min(range.sLowerBound.Value,aValue.Value);
            else if ( range.sLowerBound == null && aValue != null )
                range.sLowerBound = aValue;

            if ( range.sUpperBound != null && aValue != null )
                range.sUpperBound= Math.Max(range.sUpperBound.Value,aValue.Value);
            else if ( range.sUpperBound == null && aValue != null )
                range.sUpperBound = aValue;
        }

        /// <summary>
        /// A null properties object adds nothing. The slots for plastic viscosity, yield point and
        /// low shear yield point are read from the MudRheology sub-object rather than from the
        /// properties themselves.
        /// </summary>
        private void GetFromMudProperties(MudProperties lMP) {
            if (lMP != null) {
                this.AddValue(0, lMP.GetDouble("SuctionTemperature", true));
                this.AddValue(1, lMP.GetDouble("MudWeight", true));
                this.AddValue(2, lMP.GetDouble("FunnelViscosity", true));
                this.AddValue(3, lMP.MudRheology.GetDouble("PV", true));
                this.AddValue(4, lMP.MudRheology.GetDouble("YP", true));
                this.AddValue(5, lMP.MudRheology.GetDouble("LSYP", true));
                this.AddValue(6, lMP.GetDouble("GS10sec", true));
                this.AddValue(7, lMP.GetDouble("GS10min", true));
                this.AddValue(8, lMP.GetDouble("GS30min", true));
                this.AddValue(9, lMP.GetDouble("APIFluidLoss", true));
                this.AddValue(10, lMP.GetDouble("HTHP", true));
                this.AddValue(11, lMP.GetDouble("APICake", true));
                this.AddValue(12, lMP.GetDouble("HTHPCake", true));
                this.AddValue(13, lMP.GetDouble("SandContent", true));
                this.AddValue(14, lMP.GetDouble("OilContent", true));
                this.AddValue(15, lMP.GetDouble("WaterContent", true));
                this.AddValue(16, lMP.GetDouble("SolidsContent", true));

                // Which slots get the water-base or oil-base readings depends on the fluid base of
                // the interval. Corrected solids and bentonite are read only when the water-base
                // solids analysis is a SolidsAnalysisWBMT.
                if ( this.Owner.FluidBaseLink.ObjectID == DMConstants.fbt_Water ) {
                    MPWaterBase br =
                            MudProperties.SolidsAnalysisAdapter.GetDetail(lMP) as MPWaterBase;
                    if ( br != null ) {
                        if ( br.SA is SolidsAnalysisWBMT ) {
                            this.AddValue(17, br.SA.GetDouble("CorrectedSolids", true));
                            this.AddValue(33, br.SA.GetDouble("BentoniteVolP", true));
                            this.AddValue(34, br.SA.GetDouble("BentoniteConc", true));
                        }
                        this.AddValue(18, br.GetDouble("PH", true));
                        this.AddValue(19, br.GetDouble("CECMud", true));
                        this.AddValue(20, br.GetDouble("Pm", true));
                        this.AddValue(21, br.GetDouble("Pf", true));
                        this.AddValue(22, br.GetDouble("Mf", true));
                        this.AddValue(23, br.GetDouble("Chlorides", true));
                        this.AddValue(24, br.GetDouble("TotalHardness", true));
                        // Water-base excess lime goes to slot 27, the slot the oil-base branch
                        // also fills, so slot 25 gets no values from either branch.
                        this.AddValue(27, br.GetDouble("ExcessLime", true));
                    }
                }
                // The oil-base detail must be a SolidsAnalysisOBM, or nothing in this branch is
                // added. No branch ever writes the last slot.
                if ( this.Owner.FluidBaseLink.ObjectID == DMConstants.fbt_Oil ) {
                    SolidsAnalysisOBM sA =
                            MudProperties.SolidsAnalysisAdapter.GetDetail(lMP) as SolidsAnalysisOBM;
                    if ( sA != null ) {
                        this.AddValue(17, sA.GetDouble("CorrectedSolids", true));
                        this.AddValue(26, sA.GetDouble("Alkalinity", true));
                        this.AddValue(27, sA.GetDouble("ExcessLime", true));
                        this.AddValue(28, sA.GetDouble("EmulsionStability", true));
                        this.AddValue(29, sA.GetDouble("OilRatio", true));
                        this.AddValue(30, sA.GetDouble("WaterRatio", true));
                        this.AddValue(31, sA.GetDouble("CaCl2Conc", true));
                        this.AddValue(32, sA.GetDouble("CaCl2BrineConc", true));
                        this.AddValue(35, sA.GetDouble("LGSVolP", true));
                        this.AddValue(36, sA.GetDouble("LGSConc", true));
                        this.AddValue(37, sA.GetDouble("HGSVolP", true));
                        this.AddValue(38, sA.GetDouble("HGSConc", true));
                    }
                }
            }
        }

        /// <summary>
        /// Every checkpoint and then the report-time data feed the same ranges. The min and max
        /// merge does not depend on order, so a value anywhere in the report widens the range.
        /// </summary>
        protected override void GetDataFromReport(MudReport aMudReport) {
            foreach ( Checkpoint iCheckpoint in aMudReport.Checkpoints )
                this.GetFromMudProperties(iCheckpoint.MudProperties);
            this.GetFromMudProperties(aMudReport.DataAtReportTime.MudProperties);
        }


        /// <summary>
        /// The order of steps matters. The ranges must exist before base.InternalCalculate runs,
        /// because AddValue indexes into them. The two unused slots are removed only after
        /// collection, while the indexes still line up with Parameters.
        /// </summary>
        protected override void InternalCalculate() {
            DMObjectList mAttrs = base.DataManager.GetObjects("DM_MudAttributes");
            for( int j = 0; j < Parameters.Length; j++)
                (this.New() as MudAttributeRange).MudAttribute=mAttrs.GetObject(Parameters[j]) as MudAttribute;
            base.InternalCalculate();
            
            // Removing the tail entry first leaves index 25 addressing the slot built from the
            // 26th Parameters entry, even if deletion shifts later positions.
            this.Last.Delete();
            this[25].Delete(); //дл? Excess lime - будет две записи в списке с 
        }
    }



    /// <summary>
    /// Keeps a single volume movement row for the interval, filled from the accumulated volume
    /// accounting of the interval's last mud report.
    /// </summary>
    [RealisationOf("AI_VolumeMovement")]
    public class AI_VolumeMovement : CustomAICalcList {
        public AI_VolumeMovement(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor)
            : base(aDatamanger, aOwner, aDescriptor) {
        }

        /// <summary>
        /// A row is created only when the list is empty, so an existing first row is reused. When
        /// no mud report is found, the row keeps whatever it already held.
        /// </summary>
        protected override void InternalCalculate() {
            if (this.First == null)
                this.New();
            MudReport mudreport = this.Owner.FindLastMudReport();
            if (mudreport != null) {
                mudreport.AccumulatedVolumeAccounting.CopyTo(this.Owner.VolumeMovement, false);
            }
        }

        /// <summary>
        /// Reports false, which fits the reuse of the existing first row in InternalCalculate.
        /// </summary>
        public override bool ClearOld {
            get {
                return false;
            }
        }
    }
}
