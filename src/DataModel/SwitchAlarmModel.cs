/*
 * Describes one switch-quantity alarm row: which switch and measuring point raised it, its type
 * and state codes, when it happened, the station, two people's names with their OutTime and
 * InTime, and a remark. Every member is a field-backed property with no logic, so the class only
 * carries data between the code that fills it and the code that reads it. Unset DateTime
 * properties read as DateTime.MinValue and unset strings as null.
 */
using System;

namespace DataModel
{
    /// <summary>
    /// 开关量报警表
    /// </summary>
    public class SwitchAlarmModel
    {
        //开关量标识
        private int m_SwitchId;

        /// <summary>
        /// SwitchId and ObjectId are kept as separate ids; nothing in this class ties a switch to
        /// its measuring point.
        /// </summary>
        public int SwitchId
        {
            get { return m_SwitchId; }
            set { m_SwitchId = value; }
        }
        //报警类型
        private short m_AlarmType;

        public short AlarmType
        {
            get { return m_AlarmType; }
            set { m_AlarmType = value; }
        }
        //测点标识
        private int m_ObjectId;

        public int ObjectId
        {
            get { return m_ObjectId; }
            set { m_ObjectId = value; }
        }
        //测点类型
        private short m_ObjectTypeId;

        public short ObjectTypeId
        {
            get { return m_ObjectTypeId; }
            set { m_ObjectTypeId = value; }
        }
        //全称
        private string m_FullName;

        public string FullName
        {
            get { return m_FullName; }
            set { m_FullName = value; }
        }
        //开出量数量
        private decimal m_CurrentMeans;

        /// <summary>
        /// Held as decimal here, whereas AlarmModel keeps its CurrentMeans as a string, so a value
        /// moved between the two needs a conversion.
        /// </summary>
        public decimal CurrentMeans
        {
            get { return m_CurrentMeans; }
            set { m_CurrentMeans = value; }
        }
        //报警时间
        private DateTime m_AlarmTime;

        public DateTime AlarmTime
        {
            get { return m_AlarmTime; }
            set { m_AlarmTime = value; }
        }
        /// <summary>
        /// 报警状态：1报警恢复2新报3误报
        /// </summary>
        private short m_CurrentAlarmStaus;

        /// <summary>
        /// The code is stored exactly as given; a value outside 1 to 3, or the default 0 before
        /// anything is set, passes through unchanged.
        /// </summary>
        public short CurrentAlarmStaus
        {
            get { return m_CurrentAlarmStaus; }
            set { m_CurrentAlarmStaus = value; }
        }
        /// <summary>
        /// 站名
        /// </summary>
        private string m_StationName;

        public string StationName
        {
            get { return m_StationName; }
            set { m_StationName = value; }
        }
        /// <summary>
        /// 司机姓名
        /// </summary>
        private string m_OutChineseName;

        public string OutChineseName
        {
            get { return m_OutChineseName; }
            set { m_OutChineseName = value; }
        }
        /// <summary>
        /// 乘务员姓名
        /// </summary>
        private string m_InChinessName;

        public string InChinessName
        {
            get { return m_InChinessName; }
            set { m_InChinessName = value; }
        }
        /// <summary>
        /// 走行时间
        /// </summary>
        private DateTime m_OutTime;

        /// <summary>
        /// OutTime and InTime are independent fields; no ordering between them is enforced here.
        /// </summary>
        public DateTime OutTime
        {
            get { return m_OutTime; }
            set { m_OutTime = value; }
        }
        /// <summary>
        /// 考勤时间
        /// </summary>
        private DateTime m_InTime;

        public DateTime InTime
        {
            get { return m_InTime; }
            set { m_InTime = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string m_SwitchRemark;

        public string SwitchRemark
        {
            get { return m_SwitchRemark; }
            set { m_SwitchRemark = value; }
        }

    }
}
