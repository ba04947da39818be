/*
 * Defines the pipe and pipe-type entities. A Pipe links to a PipeType, whose ID compared with
 * DMConstants decides the riser, casing and drill-pipe flags. A Pipe stores outer and inner
 * diameters, each readable and writable in two forms chosen by a flag. Both classes reach their
 * global lists through the DataManager, and PipeType looks up the riser and casing entries by
 * their constant IDs.
 */
using System;
using Kernel.Data;
using Kernel;

namespace DataModel
{
    [RealisationOf("Pipe")]
    public class Pipe : DMObjectEx
    {
        public Pipe(DMObjectList aList)
            : base(aList)
        {
        }

        public PipeType PipeType
        {
            get
            {
                return GetLink("Pipe_PipeType").Object as PipeType;
            }
            set
            {
                GetLink("Pipe_PipeType").Object = value;
            }
        }

        /// <summary>
        /// The plain diameters use the flag false and the s-prefixed ones use true, for both get
        /// and set. Every getter uses .Value, so it throws InvalidOperationException when the
        /// attribute is unset.
        /// </summary>
        public double ODm
        {
            get { return GetDouble("ODm", false).Value; }
            set { SetValue("ODm", value, false); }
        }

        public double IDm
        {
            get { return GetDouble("IDm", false).Value; }
            set { SetValue("IDm", value, false); }
        }

        public double sODm
        {
            get { return GetDouble("ODm", true).Value; }
            set { SetValue("ODm", value, true); }
        }

        public double sIDm
        {
            get { return GetDouble("IDm", true).Value; }
            set { SetValue("IDm", value, true); }
        }

        /// <summary>
        /// Each type flag is false when no pipe type is linked.
        /// </summary>
        public bool IsRiser { get { return PipeType != null && PipeType.ID == DMConstants.pipetype_id_Riser; } }

        public bool IsCasing { get { return PipeType != null && PipeType.ID == DMConstants.pipetype_id_Casing; } }

        public bool IsDrillPipe { get { return PipeType != null && PipeType.ID == DMConstants.pipetype_id_Drill_pipe; } }

        public string Name
        {
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
        }

        public static DMObjectList Objects(DataManager dm) { return dm.GetObjects("DM_Pipes"); }
    }

    [RealisationOf("PipeType")]
    public class PipeType : DMObject
    {
        public PipeType(DMObjectList aList) : base(aList) { }

        /// <summary>
        /// Looks up the entry with the riser ID in the pipe-type list; the as cast gives null if
        /// the object found isn't a PipeType.
        /// </summary>
        public static PipeType Raiser(DataManager dm) { return Objects(dm).GetObject(DMConstants.pipetype_id_Riser) as PipeType; }

        public static PipeType Casing(DataManager dm) { return Objects(dm).GetObject(DMConstants.pipetype_id_Casing) as PipeType; }

        public string Name
        {
            get { return GetAsString("Name"); }
            set { SetValue("Name", value); }
        }

        public static DMObjectList Objects(DataManager dm) { return dm.GetObjects("DM_PipeTypes"); }
    }
}
