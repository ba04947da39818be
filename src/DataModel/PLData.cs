/*
 * Pressure-loss record stored as a DMObject, exposing loss, velocity, critical velocity and flow
 * rate, Reynolds number and flow type attributes. Its cumulative loss is computed by an owner
 * implementing ICumulativePressureLoss, and the static PressureLoss sums records across a list of
 * objects.
 */
using Kernel.Data;
using CalcLibrary.Hydraulic;

namespace DataModel
{
    [Kernel.RealisationOf( "PLData" )]
    public class PLData : DMObject
    {
        #region Constructors

        public PLData(DMObjectList aList)
            : base(aList)
        {
        }

        #endregion Constructors

        #region Overriden methods

        /// <summary>
        /// Passes itself to the owner's GetValue; an owner without ICumulativePressureLoss gives
        /// null.
        /// </summary>
        public object GetCumPressureLoss()
        {
            if ( Owner is ICumulativePressureLoss )
                return ( Owner as ICumulativePressureLoss ).GetValue( this );
            else
                return null;
        }
        #endregion Overriden methods

        #region Properties

        public double? sPressureLoss
        {
            get
            {
                return GetDouble(DMConstants.attPLData_PressureLoss, true);
            }
            set
            {
                SetValue(DMConstants.attPLData_PressureLoss, value, true);
            }
        }

        public double? sVelocity
        {
            get
            {
                return GetDouble(DMConstants.attPLData_Velocity, true);
            }
            set
            {
                SetValue(DMConstants.attPLData_Velocity, value, true);
            }
        }

        public double? sCriticalVelocity
        {
            get
            {
                return GetDouble(DMConstants.attPLData_CriticalVelocity, true);
            }
            set
            {
                SetValue(DMConstants.attPLData_CriticalVelocity, value, true);
            }
        }

        public double? sCriticalFlowRate
        {
            get
            {
                return GetDouble(DMConstants.attPLData_CriticalFlowRate, true);
            }
            set
            {
                SetValue(DMConstants.attPLData_CriticalFlowRate, value, true);
            }
        }

        public double? sReinoldsNumber
        {
            get
            {
                return GetDouble(DMConstants.attPLData_ReinoldsNumber, true);
            }
            set
            {
                SetValue(DMConstants.attPLData_ReinoldsNumber, value, true);
            }
        }

        /// <summary>
        /// The explicit cast from the nullable byte throws InvalidOperationException when the flow
        /// type is unset.
        /// </summary>
        public byte FlowType
        {
            get
            {
                return ( byte ) GetByte( DMConstants.attPLData_FlowType, false);
            }
            set
            {
                SetValue(DMConstants.attPLData_FlowType, (byte)value);
            }
        }

        #endregion Properties

        #region Auxiliar methods

        /// <summary>
        /// Adds the loss of the first PLData child under aRelationShip for each object in aList.
        /// Objects without one are skipped, and the result is null when none has one. The first
        /// value found is assigned rather than added, since null plus anything stays null. For
        /// example, losses 10, 15 and 5 give 30. A found record with an unset loss makes the
        /// running total null from then on.
        /// </summary>
        public static double? PressureLoss( DMObjectList aList, string aRelationShip)
        {
            double? result = null;
            bool started = false;
            PLData aPLData;
            foreach ( DMObject obj in aList )
            {
                aPLData = obj.Childs(aRelationShip).First as PLData;
                if ( aPLData != null )
                {
                    if (!started)
                    {
                        result = aPLData.sPressureLoss;
                        started = true;
                    }
                    else
                        result += (aPLData.sPressureLoss);
                }
            }
            return result;
        }

        #endregion Auxiliar methods
   }
}
