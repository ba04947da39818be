using System;
using Kernel;
using Kernel.Data;

namespace DataModel
{
    /// <summary>
    /// A casing string run from its top MD down to its shoe MD; the top section's length fills the
    /// span the other sections leave.
    /// </summary>
    [RealisationOf("CasingString")]
    public class CasingString : ColumnPipe
    {
        public CasingString(DMObjectList aList) : base(aList) {}

        public double sMDTop
        {
            get { return GetDouble("MDTop", true).Value; }
            set { SetValue("MDTop", value, true); }
        }

        public double sMDShoe
        {
            get { return GetDouble("MDShoe", true).Value; }
            set { SetValue("MDShoe", value, true); }
        }

        public bool CementToBottom
        {
            get { return GetBoolean("CementToBottom").Value; }
        }

        /// <summary>
        /// Outer diameter of the string: the largest pipe OD of its sections.
        /// </summary>
        public object GetODm()
        {
            return GetMaxOD();
        }

        public override DMObjectList PipesSections
        {
            get { return Childs("CasingString_PipesSections"); }
        }

        public override double? sMaxColumnLength
        {
            get { return sMDShoe - sMDTop; }
        }

        public override bool IsFirstSectionPipeCalculated
        {
            get { return true; }
        }

        /// <summary>
        /// Only casing pipes may be placed in a casing string.
        /// </summary>
        public override bool CanBeUsedPipeInColumn(Pipe pipe)
        {
            return pipe != null && pipe.IsCasing;
        }
    }

    /// <summary>
    /// Placing of a cement plug from its top MD to its bottom MD through the string of PipesSections.
    /// </summary>
    [RealisationOf("CementPlugPlacing")]
    public class CementPlugPlacing : DMObject
    {
        public CementPlugPlacing(DMObjectList aList) : base(aList) {}

        public DateTime? CementingStartDate
        {
            get { return (DateTime?)GetValue("CementingStartDate", true); }
            set { SetValue("CementingStartDate", value, true); }
        }

        public double sTopMD
        {
            get { return GetDouble("TopMD", true).Value; }
            set { SetValue("TopMD", value, true); }
        }

        public double sBottomMD
        {
            get { return GetDouble("BottomMD", true).Value; }
            set { SetValue("BottomMD", value, true); }
        }

        public DMObjectList PipesSections
        {
            get { return Childs("CementPlugPlacing_PipesSections"); }
        }
    }
}
