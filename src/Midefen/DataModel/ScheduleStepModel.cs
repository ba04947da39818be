/*
 * Records one run of a schedule: the ScheduleId it belongs to, a start time, a RunTime and a bool
 * Result. Many instances can share one ScheduleId, one per run, and the class itself only stores
 * values.
 */
using System;

namespace Midefen.DataModel
{
    /// <summary>
    /// 定制计划运行情况
    /// </summary>
    public class ScheduleStepModel
    {
        /// <summary>
        /// 定制计划标识
        /// </summary>
        private int m_ScheduleId;

        public int ScheduleId
        {
            get { return m_ScheduleId; }
            set { m_ScheduleId = value; }
        }
        /// <summary>
        /// 定制计划开始时间
        /// </summary>
        private DateTime m_StartTime;

        public DateTime StartTime
        {
            get { return m_StartTime; }
            set { m_StartTime = value; }
        }
        /// <summary>
        /// 定制计划执行结果
        /// </summary>
        private bool m_Result;

        /// <summary>
        /// False until set, so an unfilled step reads the same as a false result.
        /// </summary>
        public bool Result
        {
            get { return m_Result; }
            set { m_Result = value; }
        }
        /// <summary>
        /// 定制计划执行时间
        /// </summary>
        private DateTime m_RunTime;

        public DateTime RunTime
        {
            get { return m_RunTime; }
            set { m_RunTime = value; }
        }

    }
}
