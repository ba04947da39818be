/*
 * Defines a drill string as a pipe column owned by a BitRun. It reaches the run's rig activity and
 * well section through a chain where each step returns null if the step before it is missing. Pipe
 * sections come from the DrillString_PipesSections child list. The maximum column length takes the
 * bit's MD out when one is set; otherwise it adds up the section lengths.
 */
using Kernel;
using Kernel.Data;
using Kernel.Description;

namespace DataModel {
    [RealisationOf( "DrillString" )]
    public class DrillString : ColumnPipe {
        public BitRun BitRun {
            get {
                return Owner as BitRun;
            }
        }

        public RigActivity RigActivity {
            get {
                if ( BitRun == null )
                    return null;
                else
                    return BitRun.RigActivity;
            }
        }

        public WellSection WellSection {
            get {
                if ( RigActivity == null )
                    return null;
                else
                    return RigActivity.WellSection;
            }
        }

        /// <summary>
        /// The bit's MD out wins whenever the run and bit exist and the value is set. Otherwise
        /// every section except the first is summed, with the first found by reference comparison.
        /// For example, sections of 30, 9 and 200 give 209.
        /// </summary>
        public override double? sMaxColumnLength {
            get {
                if ( BitRun != null && BitRun.Bit != null && BitRun.Bit.sMDOut != null )
                    return BitRun.Bit.sMDOut;
                double Result = 0;
                foreach ( PipesSection pipeSection in PipesSections ) {
                    if ( (object)pipeSection != (object)PipesSections.First )
                        Result += pipeSection.sLength;
                }
                return Result;
             }
        }

		public override DMObjectList PipesSections {
			get { return Childs("DrillString_PipesSections"); }
		}

        public override bool IsFirstSectionPipeCalculated
        {
            get { return true; }
        }

        public override bool CanBeUsedPipeInColumn(Pipe pipe)
        {
            // Accepts any pipe that is neither a riser nor a casing. A null pipe is rejected.
            return pipe != null && !pipe.IsRiser & !pipe.IsCasing;
        }

        public DrillString(DMObjectList aList)
            : base(aList) { }




        /// <summary>
        /// Returns the same child list as PipesSections.
        /// </summary>
        public DMObjectList PipeSections {
            get {
                return Childs("DrillString_PipesSections");
            }
        }

	}
}
