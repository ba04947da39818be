/*
 * Computed child lists of a well construction, each bound by RealisationOf to a relationship code
 * and filled in InternalCalculate. Owner is the WellConstruction, and Owner.Owner is the object
 * above it, which must implement IWellConstructionOwner and supplies the raw data. When that outer
 * object also implements IPressureLossCalculator or IHoleCleaningCalculator, pipe, surface and
 * annular sections each get a new PLData or HCData child filled by its Execute. Annular sections
 * are derived from the hole and pipe lists of the same WellConstruction. Calculator errors are
 * swallowed, so a failed section keeps an unfilled result child.
 */
using System.Collections;
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using CalcLibrary;
using CalcLibrary.WellDesign;


namespace DataModel
{
    namespace CalcLists
    {
        /// <summary>
        /// Turns each interval that FillIntervals produces from the owner's details into one
        /// hole-section row; the interval's ID becomes the row's Diameter.
        /// </summary>
        [RealisationOf("WC_HoleSections")]
        public class WCHoleSections : DMCalcObjectList
        {
            public WCHoleSections(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor) : base(aDatamanger, aOwner, aDescriptor) { }

            protected override void InternalCalculate()
            {
                CalcLibrary.WellDesign.WellConstruction wc = new CalcLibrary.WellDesign.WellConstruction();
                (Owner.Owner as IWellConstructionOwner).FillWCDetails(wc);
                wc.FillIntervals();

                DMObject newDetail;
                foreach (CalcLibrary.WellDesign.WCDetail detail in wc.Intervals)
                {
                    newDetail = New();
                    newDetail.SetValue("Top", detail.Top, true);
                    newDetail.SetValue("Bottom", detail.Bottom, true);
                    newDetail.SetValue("Diameter", detail.ID, true);
                    // HSType stores the numeric value of the CalcLibrary detail type, which
                    // WCAnnularSections casts back when it builds annuli.
                    newDetail.SetValue("HSType", (byte)detail.DetailType);
                }
            }
        }

        [RealisationOf("WC_PipeSections")]
        public class WCPipeSections : DMCalcObjectList
        {
            public WCPipeSections(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor) : base(aDatamanger, aOwner, aDescriptor)
            { 
            }

            protected override void InternalCalculate()
            {
                (Owner.Owner as IWellConstructionOwner).FillPipeSections(this);

                // Pressure loss is computed only when the outer owner can do it. Each pipe section
                // gets a new PS_PLData child, and Execute receives the pipe's inner diameter, 0,
                // the section length and false.
                if (Owner.Owner is IPressureLossCalculator)
                {
                    PipesSection ps;
                    PLData plData;
                    foreach (PipesSection pSection in this)
                    {
                        ps = (PipesSection)pSection;
                        plData = ps.Childs("PS_PLData").New() as PLData;
                        // Any failure in Execute is ignored, leaving the new PLData child as it
                        // was created; the remaining sections are still processed.
                        try
                        {
                            (Owner.Owner as IPressureLossCalculator).Execute(ps.Pipe.sIDm, 0, ps.sLength, false, plData);
                        }catch {}
                    }
                }
            }
        }

        [RealisationOf("WC_AnnularSections")]
        public class WCAnnularSections : DMCalcObjectList
        {
            public WCAnnularSections(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor) : base(aDatamanger, aOwner, aDescriptor)
            { 
            }

            /// <summary>
            /// Reads HoleSections and PipeSections of the owning WellConstruction, so those two
            /// lists supply all the input here.
            /// </summary>
            protected override void InternalCalculate()
            {
                // Fill Hole List
                ArrayList hseList = new ArrayList();
                CalcLibrary.WellDesign.WCDetail curWCDetail;
                foreach (HoleSection hSection in (Owner as WellConstruction).HoleSections)
                {
                    // Hole entries carry OD 0 and the section diameter as ID, and keep their
                    // stored HSType as the detail type.
                    curWCDetail = new CalcLibrary.WellDesign.WCDetail(hSection.sTop, hSection.sBottom, 0, hSection.sDiameter, null, (CalcLibrary.WellDesign.WCDetailType)hSection.sHSType);
                    hseList.Add(curWCDetail);
                }

                // Fill Pipe List
                ArrayList psList = new ArrayList();
                foreach (PipesSection pSection in (Owner as WellConstruction).PipeSections)
                {
                    // Pipe entries use the pipe's outer and inner diameters and are always typed
                    // as Pipe.
                    curWCDetail = new CalcLibrary.WellDesign.WCDetail(pSection.sTop, pSection.sBottom, pSection.Pipe.sODm, pSection.Pipe.sIDm, null, CalcLibrary.WellDesign.WCDetailType.Pipe);
                    psList.Add(curWCDetail);
                }

                // Build Annuls
                List<CalcLibrary.WellDesign.WCDetail> annulusList = CalcLibrary.WellDesign.WellConstruction.BuildAnnulars(hseList, psList);
                // An empty result creates no annular rows and skips every calculation below.
                if (annulusList.Count == 0) return;

                AnnularSection annularSection;
                double tvd;
                // mudWeight and lastTVD carry the running average from one annular section to the
                // next, so rows are handled in the order BuildAnnulars returns them.
                double mudWeight = 0;
                double lastTVD = 0;
                PipesSection pipeSection;
                PLData plData;
                HCData hcData;
                foreach (CalcLibrary.WellDesign.WCDetail detail in annulusList)
                {
                    annularSection = New() as AnnularSection;

                    annularSection.sODm = detail.OD;
                    annularSection.sIDm = detail.ID;
                    annularSection.sBottom = detail.Bottom;
                    annularSection.HoleType = (byte)detail.DetailType;

                    // Midpoint depth of the interval; for example, Top 1000 and Bottom 1200 give
                    // 1100. The pipe section containing that depth supplies the pipe type for the
                    // row name, shown as hole type, a dash, then pipe type.
                    tvd = (detail.Top + detail.Bottom)/2.0;
                    pipeSection = DepthInterval.Find((Owner as WellConstruction).PipeSections, tvd) as PipesSection;
                    if (pipeSection != null && pipeSection.Pipe != null && pipeSection.Pipe.PipeType != null)
                        annularSection.Name = string.Format("{0} - {1}", annularSection.GetAsString("HoleType"), pipeSection.Pipe.PipeType);

                    // Calculate PL
                    if (Owner.Owner is IPressureLossCalculator)
                    {
                        // The flag passed to Execute is true only for sections whose hole type is
                        // Certing, and the length passed is Bottom minus Top.
                        plData = annularSection.Childs("AS_PLData").New() as PLData;
                        try
                        {
                            (Owner.Owner as IPressureLossCalculator).Execute(detail.OD, detail.ID, detail.Bottom - detail.Top, annularSection.HoleType == (byte)CalcLibrary.WellDesign.WCDetailType.Certing, plData);
                        }
                        catch { }
                    }

                    //Calculate Mud Weight and TVD average
                    tvd = (Owner.Owner as IWellConstructionOwner).GetTVD(annularSection.sBottom);

                    // Calculate Mud Weight
                    if (Owner.Owner is IHoleCleaningCalculator)
                    {
                        hcData = annularSection.Childs("AS_HCData").New() as HCData;
                        try
                        {
                            (Owner.Owner as IHoleCleaningCalculator).Execute(detail.OD, detail.ID, annularSection.HoleType == (byte)CalcLibrary.WellDesign.WCDetailType.Certing, hcData);
                        }
                        catch { }

                        // Effective mud weight is a TVD-weighted running average, with tvd now the
                        // TVD of this section's bottom. For example, a first section at TVD 1000
                        // with 1.2 gives 1.2, and a next one at TVD 1500 with 1.5 gives (1000*1.2
                        // + 500*1.5)/1500 = 1.3. Sections without sMWWithCuttings leave both the
                        // average and lastTVD unchanged.
                        if(hcData.sMWWithCuttings != null)
                        { 
                            // A tvd of 0 takes the section's own value directly, which avoids
                            // dividing by zero.
                            mudWeight = (tvd == 0)? hcData.sMWWithCuttings.Value : (lastTVD * mudWeight + (tvd - lastTVD) * hcData.sMWWithCuttings.Value) / tvd;
                            hcData.sEffMudWeight = mudWeight;
                            lastTVD = tvd;
                        }
                    }

                }
            }
        }

        [RealisationOf("WC_SESections")]
        public class WCSESections : DMCalcObjectList
        {
            public WCSESections(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor) : base(aDatamanger, aOwner, aDescriptor) { }

            /// <summary>
            /// Surface equipment rows come from the outer owner. Pressure loss for each row uses
            /// its diameter, 0, its length and false, and failures are ignored as for pipe
            /// sections.
            /// </summary>
            protected override void InternalCalculate()
            {
                (Owner.Owner as IWellConstructionOwner).FillSurfaceEquipment(this);

                if (Owner.Owner is IPressureLossCalculator)
                {
                    SurfaceSection ss;
                    PLData plData;
                    foreach (SurfaceSection sSection in this)
                    {
                        ss = (SurfaceSection)sSection;
                        plData = ss.Childs("SS_PLData").New() as PLData;
                        try
                        {
                            (Owner.Owner as IPressureLossCalculator).Execute(ss.sDiameter, 0, ss.sLength, false, plData);
                        }catch {}
                    }
                }
            }
        }

        [RealisationOf("WC_Profile")]
        public class WCProfile : DMCalcObjectList
        {
            public WCProfile(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor) : base(aDatamanger, aOwner, aDescriptor) { }

            /// <summary>
            /// Profile rows are written entirely by the outer owner's FillProfile.
            /// </summary>
            protected override void InternalCalculate()
            {
                (Owner.Owner as IWellConstructionOwner).FillProfile(this);
            }
        }

        [RealisationOf("WC_Details")]
        public class WCDetails : DMCalcObjectList
        {
            public WCDetails(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor) : base(aDatamanger, aOwner, aDescriptor) { }

            /// <summary>
            /// Details come from a fresh CalcLibrary WellConstruction filled by the outer owner,
            /// then are copied into this list by WCDetail.FillList.
            /// </summary>
            protected override void InternalCalculate()
            {
                CalcLibrary.WellDesign.WellConstruction wc = new CalcLibrary.WellDesign.WellConstruction();
                (Owner.Owner as IWellConstructionOwner).FillWCDetails(wc);

                WCDetail.FillList(this, wc);
            }
        }

        [RealisationOf("WC_LithologyStratigraphy")]
        public class WCLithologyStratigraphy : DMCalcObjectList
        {
            public WCLithologyStratigraphy(DataManager aDatamanger, DMObject aOwner, RelationShip aDescriptor) : base(aDatamanger, aOwner, aDescriptor) { }

            /// <summary>
            /// Lithology rows are written entirely by the outer owner's FillLithology.
            /// </summary>
            protected override void InternalCalculate()
            {
                (Owner.Owner as IWellConstructionOwner).FillLithology(this);
            }
        }
    }
    
}
