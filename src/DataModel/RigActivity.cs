/*
 * A rig activity in an AWD's ordered activity list: a bit run, a casing run or a cement plug,
 * chosen by the Type byte, with one child object of the matching kind. Hole depth comes from the
 * bit run's own depth, from the casing run, or else from GetInitialHoleMD, which walks the
 * activities listed earlier. Factory methods create an activity and its child as one grouped,
 * undoable modification. Find looks up the activity covering a moment in a list ordered by start
 * date.
 */
using System.Linq;
using Kernel;
using Kernel.Data;
using System.Collections.Generic;
using System;

namespace DataModel
{
    [RealisationOf("RigActivity")]
    public class RigActivity : DMObject, ITimeInterval
    {
        /// <summary>
        /// Cement plugs are reported as an unknown activity because only bit and casing runs are
        /// tested.
        /// </summary>
        public object GetName()
        {
            if(this.IsBitRun) return this.BitRun.Name;
            if (this.IsRunCasing) return this.RunCasing.Name;
            return "Unknown activity";
        }
        /// <summary>
        /// A bit run's hole depth is the depth its own run reaches; a casing run works in the hole
        /// left before it, as does any other activity.
        /// </summary>
        public object GetHoleMD()
        {
            // A bit run without a Bit falls through to the initial hole depth.
            if (BitRun != null && BitRun.Bit != null)
                return AWD.GetRunDepth(this, DateTime.MaxValue);
            if (RunCasing != null)
                return RunCasing.GetHoleMD();
            return GetInitialHoleMD();
        }

        public object GetHoleTVD()
        {
            // The TVD is converted through the well section from the s-prefixed MD; there is no
            // result without a section or an MD.
            double? md = this.sHoleMD;
            if (this.WellSection == null || !md.HasValue) return null;

            return this.WellSection.GetTVD(md.Value, true);
        }

        /// <summary>
        /// Долбление
        /// </summary>
        public BitRun BitRun
        {
            get
            {
                return Childs("RigActivity_BitRun").First as BitRun;
            }
        }

        /// <summary>
        /// Спуск обсадной колоны
        /// </summary>
        public RunCasing RunCasing
        {
            get
            {
                return Childs("RigActivity_RunCasing").First as RunCasing;
            }
        }

        /// <summary>
        /// Цементаж моста
        /// </summary>
        public CementPlugPlacing CementPlug
        {
            get
            {
                return Childs("RigActivity_CementPlug").First as CementPlugPlacing;
            }
        }
        public WellSection WellSection
        {
            get { return GetLink("RigActivity_WellSection").Object as WellSection; }
            set { GetLink("RigActivity_WellSection").Object = value; }
        }

        public AWD AWD
        {
            get { return Owner as AWD; }
        }

        public string Name
        {
            get { return GetAsString("Name"); }
        }

        public bool IsBitRun
        {
            get { return this.ActivityType == ActivityType.BitRun; }
        }
        
        public bool IsRunCasing
        {
            get { return this.ActivityType == ActivityType.RunCasing; }
        }
        /// <summary>
        /// ActivityType has no cement-plug case, so cement plugs are recognised only through this
        /// direct comparison with 2.
        /// </summary>
        public bool IsCementPlug { get { return this.Type == 2; } }

        public byte Type
        {
            get { return GetByte("Type", false).Value; }
            set { SetValue("Type", value); }
        }

        public string TypeName
        {
            get { return GetAsString("Type"); }
        }

        /// <summary>
        /// Any Type other than the two constants maps to Unknown.
        /// </summary>
        public DataModel.ActivityType ActivityType
        {
            get
            {
                if (Type == global::DataModel.DMConstants.rat_BitRun)
                    return DataModel.ActivityType.BitRun;
                else if (Type == global::DataModel.DMConstants.rat_RunCasing)
                    return DataModel.ActivityType.RunCasing;
                else
                    return DataModel.ActivityType.Unknown;

            }
        }

        public DateTime? EndDate
        {
            get { return (DateTime?)GetValue("EndDate"); }
            set { SetValue("EndDate", value); }
        }

        public DateTime StartDate
        {
            get { return (DateTime)GetValue("StartDate"); }
            set { SetValue("StartDate", value); }
        }

        public double? HoleMD
        {
            get { return GetDouble("HoleMD", false); }
        }

        public double? HoleTVD
        {
            get { return GetDouble("HoleTVD", false); }
        }

        public double? sHoleMD
        {
            get { return GetDouble("HoleMD", true); }
        }

        public double? sHoleTVD
        {
            get { return GetDouble("HoleTVD", true); }
        }

        public static RigActivity NewBitRun(DataManager dm, AWD AWD)
        {
            return NewRigActivity(dm, AWD, DMConstants.rat_BitRun); 
        }
        
        public static RigActivity NewRunCasing(DataManager dm, AWD AWD)
        {
            return NewRigActivity(dm, AWD, DMConstants.rat_RunCasing);
        }

        public static RigActivity NewCementPlug(DataManager dm, AWD AWD)
        {
            return NewRigActivity(dm, AWD, 2);
        }


        /// <summary>
        /// Records the modification count first; on success everything after that point is grouped
        /// into one entry labelled with the type name, and on any failure it is undone back to that
        /// point before rethrowing.
        /// </summary>
        private static RigActivity NewRigActivity(DataManager dm, AWD AWD, byte type)
        {
            RigActivity result = null;
            int pos = dm.Modifications.Count;
            try
            {
                result = AWD.Childs("AWD_RigActivities").New() as RigActivity;
                // Type must be set before the checks below, which read it to pick the child list.
                result.Type = type;
                if (result.IsBitRun)
                    result.Childs("RigActivity_BitRun").New(); 
                else if (result.IsRunCasing)
                    result.Childs("RigActivity_RunCasing").New();
                else if (result.IsCementPlug)
                    result.Childs("RigActivity_CementPlug").New();

                dm.Modifications.MarkAsGroup(pos, string.Format("Created rig activity object [{0}]", result.TypeName));

                return result;

            }
            catch
            {
                dm.Modifications.UndoTo(pos);
                throw;
            }
        }

        public RigActivity(DMObjectList aList) : base(aList) { }

        /// <summary>
        /// Поиск вида работ, выполняемы в указанное время
        /// </summary>
        /// <param name="aList">Список видов работ</param>
        /// <param name="aAtTime">Дата и время</param>
        /// <returns>Вид работ, выполняемый в указанное время или null</returns>
        public static RigActivity Find(DMObjectList aList, DateTime aAtTime)
        {
            // Relies on the list being ordered by start date: the loop stops at the first activity
            // starting after the given time.
            foreach (RigActivity ra in aList)
            {
                if (ra.StartDate > aAtTime) break;
                DateTime? finish = ra.EndDate;
                // Both bounds are inclusive, and a missing end date means the activity is still
                // open. Example: 08:00 to 12:00 matches 12:00; with no end date it matches any
                // time from 08:00 on.
                if (ra.StartDate <= aAtTime && (!finish.HasValue || ra.EndDate.Value >= aAtTime)) return ra;
            }
            return null;
        }

        /// <summary>
        /// A copy is placed one hour after the start of the last activity in the list and keeps the
        /// source's duration. Example: last start 10:00 and a 3-hour source give 11:00 to 14:00.
        /// The source must have an end date.
        /// </summary>
        protected override void CopyComplite(DMObject aSource)
        {
            DateTime dt = ((List.Last as RigActivity).StartDate);
            StartDate = dt.AddHours(1);
            DateTime start = StartDate;
            EndDate = start.AddHours(((aSource as RigActivity).EndDate.Value - (aSource as RigActivity).StartDate).TotalHours);
            
        }

        /// <summary>
        /// Получение начальной глубины ствола
        /// </summary>
        /// <returns></returns>
        public double GetInitialHoleMD()
        {
            // Starts from the rig's RKB and raises it with every earlier bit run. A run in the
            // same section counts with its MDOut; a run in another section counts only up to the
            // branch point between the two sections. Example: RKB 30 and an earlier run to 900 in
            // another section branching at 600 give 600.
            double Result = AWD.Rig.sRKB;
            //Если ствол не задан, то возвращаем стандартную глубину
            if (this.WellSection == null) return Result;
            foreach (RigActivity item in this.List)
            {
                // Only activities listed before this one are considered.
                if (item == this) break;
                if (item.BitRun != null && item.WellSection != null)
                    if (item.WellSection == this.WellSection)
                        Result = Math.Max(Result, item.BitRun.Bit.sMDOut ?? 0);
                    else
                        Result = Math.Max(Result, Math.Min(WellSection.GetBranchPoint(item.WellSection, this.WellSection), item.BitRun.Bit.sMDOut ?? 0));
            }
            return Result;
        }

        /// <summary>
        /// Attribute descriptors for the start and end dates; together they give the ITimeInterval
        /// view.
        /// </summary>
        public Kernel.Description.Attribute Start
        {
            get { return this.Descriptor.Attributes["StartDate"]; }
        }
        public Kernel.Description.Attribute End
        {
            get { return this.Descriptor.Attributes["EndDate"]; }
        }
    }
}
