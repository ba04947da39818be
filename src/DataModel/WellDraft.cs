/*
 * Holds a well draft: a cost scenario made of design well sections and design intervals. Its P10,
 * P50 and P90 costs are sums of the matching attribute over all design well sections, served
 * through CalcVal objects built in the constructor. When a draft becomes active, value-change
 * handling deactivates the other drafts in its list; it also pushes the cost system to every
 * design interval and clears manual P50 cost entries when the manual-entry flag changes.
 * CalculationDate is stored without its time part and doubles as the IPriceOnDate price date.
 */
using System;
using System.Collections.Generic;
using Kernel.Data;
using Kernel;

namespace DataModel
{
    [RealisationOf("WellDraft")]
    public class WellDraft : DMObjectEx, IPriceOnDate
    {
        public WellDraft(DMObjectList aList) 
            : base(aList)
        {
            // Each CalcVal wraps its matching calculation; the fields must be set here because
            // GetP10, GetP50 and GetP90 use them directly.
            cvP10 = new CalcVal(this, new CalcValueProc(CalcP10));
            cvP50 = new CalcVal(this, new CalcValueProc(CalcP50));
            cvP90 = new CalcVal(this, new CalcValueProc(CalcP90));
        }

        private CalcVal cvP10;

        private object CalcP10()
        {
            return GetCost("P10");
        }

        public object GetP10()
        {
            return cvP10.GetCalcValue();
        }


        private CalcVal cvP50;

        private object CalcP50()
        {
            return GetCost("P50");
        }

        public object GetP50()
        {
            return cvP50.GetCalcValue();
        }

        private CalcVal cvP90;

        private object CalcP90()
        {
            return GetCost("P90");
        }

        public object GetP90()
        {
            return cvP90.GetCalcValue();
        }

        /// <summary>
        /// Adds up the cost code over every design well section, so sections of 120 and 80 give
        /// 200. No sections gives 0, and a section with no value throws InvalidOperationException
        /// through .Value.
        /// </summary>
        private object GetCost(string aCostCode)
        {
            double theCost = 0;

            foreach (DesignWellSection WS in WellSections)
                theCost += WS.GetDouble(aCostCode, true).Value;

            return theCost;
        }

        public DMObjectList WellSections { get { return Childs("WellDraft_DesignWellSections"); } }

        public DMObjectList DesignIntervals { get { return Childs("WellDraft_DesignIntervals"); } }

        public bool Active
        {
            get { return GetBoolean("Active").Value; }
            set { SetValue("Active", value); }
        }

        public string Name
        {
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
        }

        private byte CostSystem { get { return GetByte("CostSystem", false).Value; } }

        public DateTime CalculationDate
        {
            get { return (DateTime)GetValue("CalculationDate"); }
            set { SetValue("CalculationDate", value); }
        }

        public bool ManualCostEntering
        {
            get { return GetBoolean("ManualCostEntering").Value; }
            set { SetValue("ManualCostEntering", value); }
        }

        /// <summary>
        /// Returns the first active draft in list order, or null when none is active.
        /// </summary>
        public static WellDraft FindActive(DMObjectList aList)
        {
            foreach (WellDraft theWD in aList)
                if (theWD.Active)
                    return theWD;
            return null;
        }

        public override object CalculateSource(Kernel.Description.Attribute aAttribute, object aValue)
        {
            // The time of day is dropped, so a value at 14:30 is stored as midnight of the same
            // day.
            if (aAttribute.Code.Equals("CalculationDate"))
                aValue = ((DateTime)aValue).Date;

            return base.CalculateSource(aAttribute, aValue);
        }

        protected override void OnValueChange(Kernel.Description.Attribute aAttribute, object aOldValue)
        {
            if (aAttribute.Code.Equals("Active"))
            {
                // Only activation acts: the other drafts in the same list are deactivated. Any
                // change notice for those drafts finds Active false and does nothing further.
                if (Active)
                    foreach (WellDraft Item in List)
                        if (Item != this)
                            Item.Active = false;
            }
            else if (aAttribute.Code.Equals("CostSystem"))
            {
                // Passes the new cost system to each design interval as a CostSystemType.
                foreach (DesignInterval theI in DesignIntervals)
                    theI.SetCostSystem(CostSystemType);
            }
            else if (aAttribute.Code.Equals("ManualCostEntering"))
            {
                // Any change of the flag, on or off, removes the P50 additional costs, fluid
                // mixing, fluid maintenance, contingency materials, credit fluids and received
                // fluids of every interval.
                foreach (DesignInterval theI in DesignIntervals)
                {
                    theI.CostP50.AdditionalCosts.Clear();
                    if (theI.CostP50.FluidMixing != null)
                        theI.CostP50.FluidMixing.Delete();
                    if (theI.CostP50.FluidMaintenance != null)
                        theI.CostP50.FluidMaintenance.Delete();
                    theI.CostP50.ContingencyMaterials.Clear();
                    theI.CostP50.CreditFluids.Clear();
                    theI.CostP50.RecievedFluids.Clear();
                }
            }
        }

        public DateTime PriceDate
        {
            get { return CalculationDate; }
        }

        public DWD DWD
        {
            get { return Owner as DWD; }
        }

        public string Description
        {
            get
            {
                String theActive = (Active) ? "Active program" : "";
                String theCur = Currency.GetRelatedCurrencyAbr(this);
                String theW = (Name.Trim().Length > 0) ? Name.Trim() : "Untitled";
                // Shows the stored P50 text with the related currency abbreviation and the short
                // calculation date; a blank name is shown as Untitled.
                String theC = String.Format("Cost = {0} ({1}) at {2}", GetAsString("P50"), theCur, CalculationDate.ToShortDateString());
                return String.Format("{0}     {1}     {2}", theW, theC, theActive);
            }
        }

        public bool IsExpandedSystemCosts
        {
            get { return CostSystemType == CostSystemType.P105090; }
        }

        public CostSystemType CostSystemType
        {
            // Only the cs_P105090 byte selects the expanded P10/P50/P90 system; every other stored
            // value maps to Standart.
            get { return (CostSystem == DMConstants.cs_P105090) ? CostSystemType.P105090 : CostSystemType.Standart; }
        }
    }
}
