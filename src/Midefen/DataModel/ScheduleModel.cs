/*
 * Holds the settings of one report schedule: the report it runs, the method code (once, by
 * frequency or by cycle), the day, month, hour and dates that go with each method, the period in
 * which it is valid, and whether it is started. Method, frequency, cycle and validity choices are
 * stored as code strings. Nothing in the class checks that the fields fit the chosen method; every
 * property is independent. The constructor fills every time field with DateTime.Now and picks
 * default codes, so a new schedule starts stopped.
 */
using System;

namespace Midefen.DataModel
{
    /// <summary>
    /// 计划条件
    /// </summary>
    public class ScheduleModel
    {
        /// <summary>
        /// 报表计划编号
        /// </summary>
        private int m_ScheduleId;

        public int ScheduleId
        {
            get { return m_ScheduleId; }
            set { m_ScheduleId = value; }
        }
        /// <summary>
        /// 报表计划名称
        /// </summary>
        private string m_ScheduleName;

        public string ScheduleName
        {
            get { return m_ScheduleName; }
            set { m_ScheduleName = value; }
        }
        /// <summary>
        /// 报表计划描述
        /// </summary>
        private string m_ScheduleDesp;

        public string ScheduleDesp
        {
            get { return m_ScheduleDesp; }
            set { m_ScheduleDesp = value; }
        }

        /// <summary>
        /// Starts at 0 because the constructor does not set it; it links the schedule to a report
        /// only by number.
        /// </summary>
        private int  m_ReportId;

        public int ReportId
        {
            get { return m_ReportId; }
            set { m_ReportId = value; }
        }
        /// <summary>
        /// 执行方式
        /// 报表计划执行方式
        /// O=一次性
        /// F=按频率
        /// C=周期性
        /// </summary>
        private string m_ScheduleMethod;

        /// <summary>
        /// The constructor does not set this, so it stays null until a method code is assigned.
        /// </summary>
        public string ScheduleMethod
        {
            get { return m_ScheduleMethod; }
            set { m_ScheduleMethod = value; }
        }
        /// <summary>
        /// 报表计划运行的起始日期（时间）
        /// </summary>
        private DateTime m_OneDateTime;

        public DateTime OneDateTime
        {
            get { return m_OneDateTime; }
            set { m_OneDateTime = value; }
        }
        /// <summary>
        /// 频率选项
        /// 0=每天
        /// 1=每月
        /// 2=每年
        /// </summary>
        private string m_Frequency;

        /// <summary>
        /// Frequency, Cycle and Durationr keep their option codes as strings, so a code must be
        /// compared as text: Cycle == "10" matches a stored "10", while Cycle == "1" does not.
        /// </summary>
        public string Frequency
        {
            get { return m_Frequency; }
            set { m_Frequency = value; }
        }
        /// <summary>
        /// 每天多少号
        /// </summary>
        private short m_FrequencyDay;

        /// <summary>
        /// A short with no range check, so a day beyond a month's length, such as 31 for a 30-day
        /// month, passes through unchanged.
        /// </summary>
        public short FrequencyDay
        {
            get { return m_FrequencyDay; }
            set { m_FrequencyDay = value; }
        }
        /// <summary>
        /// 每月几月
        /// </summary>
        private byte m_FrequencyMonth;

        /// <summary>
        /// A byte, so the setter takes 0 to 255; the constructor starts it at 1.
        /// </summary>
        public byte FrequencyMonth
        {
            get { return m_FrequencyMonth; }
            set { m_FrequencyMonth = value; }
        }
        /// <summary>
        /// 周期选项
        /// 0=日
        /// 1=今天
        /// 2=本周
        /// 3=本月
        /// 4=本季
        /// 5=本年
        /// 6=昨天
        /// 7=上周
        /// 8=上月
        /// 9=上季
        /// 10=上年
        /// </summary>
        private string m_Cycle;

        public string Cycle
        {
            get { return m_Cycle; }
            set { m_Cycle = value; }
        }
        /// <summary>
        /// 日期
        /// </summary>
        private DateTime m_CyclePreDayDateTime;

        public DateTime CyclePreDayDateTime
        {
            get { return m_CyclePreDayDateTime; }
            set { m_CyclePreDayDateTime = value; }
        }
        /// <summary>
        /// 小时
        /// </summary>
        private byte m_CycleHour;

        /// <summary>
        /// Also a byte starting at 1; any value from 0 to 255 is accepted, with nothing here
        /// limiting it to 0–23.
        /// </summary>
        public byte CycleHour
        {
            get { return m_CycleHour; }
            set { m_CycleHour = value; }
        }
        /// <summary>
        /// 周期执行的开始时间
        /// </summary>
        private DateTime m_CycleStartTime;

        /// <summary>
        /// CycleStartTime and CycleEndTime are stored separately; nothing here keeps the start
        /// before the end, and both hold the construction time until set.
        /// </summary>
        public DateTime CycleStartTime
        {
            get { return m_CycleStartTime; }
            set { m_CycleStartTime = value; }
        }
        /// <summary>
        /// 周期执行的截止时间
        /// </summary>
        private DateTime m_CycleEndTime;

        public DateTime CycleEndTime
        {
            get { return m_CycleEndTime; }
            set { m_CycleEndTime = value; }
        }
        /// <summary>
        /// 有效期选项=empty
        /// 0=一次性
        /// 1=不限定
        /// 2=计划起始于：（
        /// </summary>
        private string m_Durationr;

        public string Durationr
        {
            get { return m_Durationr; }
            set { m_Durationr = value; }
        }
        /// <summary>
        /// 报表计划生效的起始日期（时间）
        /// </summary>
        private DateTime m_DurationrStartTime;

        public DateTime DurationrStartTime
        {
            get { return m_DurationrStartTime; }
            set { m_DurationrStartTime = value; }
        }
        /// <summary>
        /// 报表计划生效的截止日期（时间）
        /// </summary>
        private DateTime m_DurationrEndTime;

        public DateTime DurationrEndTime
        {
            get { return m_DurationrEndTime; }
            set { m_DurationrEndTime = value; }
        }
        /// <summary>
        /// 在指定时间内允许报表计划没有运行：
        /// </summary>

        private bool m_IsAvailab;

        /// <summary>
        /// False until set, because the constructor leaves it at the bool default.
        /// </summary>
        public bool IsAvailab
        {
            get { return m_IsAvailab; }
            set { m_IsAvailab = value; }
        }
        /// <summary>
        /// 设置启动/停用报表计划
        /// 启动=真
        /// 停用=假
        /// </summary>
        private bool m_Status;

        public bool Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }

        /// <summary>
        /// Each DateTime.Now is read separately, so the six times can differ by a few ticks rather
        /// than sharing one exact instant, and all are local time.
        /// </summary>
        public ScheduleModel()
        {
            m_OneDateTime = DateTime.Now;
            m_CyclePreDayDateTime = DateTime.Now;
            m_CycleStartTime = DateTime.Now;
            m_CycleEndTime = DateTime.Now;
            m_DurationrStartTime = DateTime.Now;
            m_DurationrEndTime = DateTime.Now;
            // Frequency "0", Cycle "0" and Durationr "1" select the first frequency option, the
            // first cycle option and the unlimited validity option listed above.
            m_Frequency = "0";
            m_Cycle = "0";
            m_Durationr = "1";
            // Status false makes a new schedule start stopped; FrequencyDay, FrequencyMonth and
            // CycleHour start at 1 rather than 0.
            m_Status = false;
            m_FrequencyDay = 1;
            m_FrequencyMonth = 1;
            m_CycleHour = 1;
        }
    }
}
