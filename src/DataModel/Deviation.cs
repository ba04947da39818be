/*
 * One survey point holding MD, Angle and Azimuth for an owner that may implement IDeviated and
 * IDepthInterval. The s-prefixed properties pass true to GetDouble and SetValue, while the plain
 * ones pass false. The ISurvey and IDepthPoint members use the s-prefixed ones. A new point takes
 * the owner interval's Top if it is first, or a copy of the previous point otherwise.
 */
using System.Collections.Generic;
using Kernel;
using Kernel.Data;
using Kernel.Description;
using System;
using CalcLibrary.WellSurvey;

namespace DataModel
{
    [RealisationOf("Deviation")]
    public class Deviation : DMObject, ISurvey, IDepthPoint
    {
        /// <summary>
        /// Without an IDeviated owner, the stored MD itself is returned in place of a TVD.
        /// </summary>
        public object GetTVD() { return IDeviatedOwner != null ? IDeviatedOwner.GetTVD(sMD) : (object)sMD; }
        #region Properties

        public IDeviated IDeviatedOwner { get { return Owner as IDeviated; } }
        public IDepthInterval IDepthIntervalOwner { get { return Owner as IDepthInterval; } }
        
        public double sMD
        {
            get { return GetDouble("MD",true).Value; }
            set { SetValue("MD", value,true); }
        }

        public double sAngle
        {
            get { return GetDouble("Angle", true).Value; }
            set { SetValue("Angle", value, true); }
        }

        public double sAzimuth
        {
            get { return GetDouble("Azimuth", true).Value; }
            set { SetValue("Azimuth", value, true); }
        }

        public double MD
        {
            get { return GetDouble("MD", false).Value; }
            set { SetValue("MD", value, false); }
        }

        public double Angle
        {
            get { return GetDouble("Angle", false).Value; }
            set { SetValue("Angle", value, false); }
        }

        public double Azimuth
        {
            get { return GetDouble("Azimuth", false).Value; }
            set { SetValue("Azimuth", value, false); }
        }
        #endregion



        #region ISurvey Members

        /// <summary>
        /// Both IDepthPoint.Depth and ISurvey.Depth report the same s-prefixed MD.
        /// </summary>
        double IDepthPoint.Depth { get { return sMD; } }

        public IDepthInterval ParentDepthInterval
        {
            get { return IDepthIntervalOwner; }
        }

        double ISurvey.Depth { get { return sMD; } }

        double ISurvey.Angle
        {
            get { return sAngle; }
            set { sAngle = value; }
        }

        double ISurvey.Azimuth
        {
            get { return sAzimuth; }
            set { sAzimuth = value; }
        }
        #endregion
        protected override void InternalFillNew()
        {
            if (Index == 0)
            {
                // Предлагаем свое значение ТОЛЬКО для первой точки
                if (IDepthIntervalOwner != null)
                {
                    sMD = IDepthIntervalOwner.Top;
                }
            }
            else
            {
                // Later points start as a copy of the previous point in the list.
                List[Index - 1].CopyTo(this, false);
            }
        }
        /// <summary>
        /// After a copy, the plain MD is passed through Kernel.Calculator.GetNextGridValue with a
        /// step of 50.
        /// </summary>
        protected override void CopyComplite(DMObject aSource)
        {
            double hold = 50;
            MD = Kernel.Calculator.GetNextGridValue(MD, hold);
        }
        public Deviation(DMObjectList aList) : base(aList)
        {}
    }
}
