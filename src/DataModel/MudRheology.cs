/*
 * Holds six stored rheology readings, R600 through R3, for a mud record. PV, YP and LSYP are
 * computed by handing the object itself to Calculator.Rheology. MudProperties exposes the owner
 * when it is of that type.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;
using CalcLibrary.Hydraulic;
using Calculator = CalcLibrary.Hydraulic.Calculator;

namespace DataModel
{
    [RealisationOf("MudRheology")]
    public class MudRheology : DMObject, IRPMData
    {
        public object GetPV()
        {
            // Nothing is cached; each call recomputes from the current readings.
            return Calculator.Rheology.GetPV(this);
        }
        public object GetYP()
        {
            return Calculator.Rheology.GetYP(this);
        }
        public object GetLSYP()
        {
            return Calculator.Rheology.GetLSYP(this);
        }

        /// <summary>
        /// Getters take .Value on the nullable stored reading, so reading an unset value throws;
        /// setters write through SetValue with the same true flag.
        /// </summary>
        public double R600
        {
            get { return GetDouble("R600", true).Value; }
            set { SetValue("R600", value, true); }
        }
        public double R300
        {
            get { return GetDouble("R300", true).Value; }
            set { SetValue("R300", value, true); }
        }
        public double R200
        {
            get { return GetDouble("R200", true).Value; }
            set { SetValue("R200", value, true); }
        }
        public double R100
        {
            get { return GetDouble("R100", true).Value; }
            set { SetValue("R100", value, true); }
        }
        public double R6
        {
            get { return GetDouble("R6", true).Value; }
            set { SetValue("R6", value, true); }
        }
        public double R3
        {
            get { return GetDouble("R3", true).Value; }
            set { SetValue("R3", value, true); }
        }

        public MudProperties MudProperties
        {
            // Gives null rather than throwing when the owner is missing or of another type.
            get { return Owner as MudProperties; }
        }

        public MudRheology(DMObjectList aList)
            : base(aList)
        { ; }
    }
}
