/*
 * Holds one alarm record as two flat sets of values: int ids for district, station, device,
 * measuring object, room and module plus short type and status codes, and the matching display
 * names, level, measurement text, value and time. The properties only store and return their
 * fields, so the code that fills an instance decides how ids and names line up. ViewNode describes
 * one node of a report tree, pointing to its parent through nParentId and flagging report nodes
 * with bReport; as a struct it is copied on every assignment, so changing a copy leaves the stored
 * node unchanged.
 */
using System;

namespace Midefen.DataModel
{
    /// <summary>
    /// 报警信息
    /// </summary>
    public class AlarmModel
    {
        /// <summary>
        /// 战区标识
        /// </summary>
        private int m_DistrictId;

        /// <summary>
        /// All ids start at 0 until set, so a 0 here cannot be told apart from an id that was never
        /// assigned.
        /// </summary>
        public int DistrictId
        {
            get { return m_DistrictId; }
            set { m_DistrictId = value; }
        }
        /// <summary>
        /// 站点标识
        /// </summary>
        private int m_StationId;

        public int StationId
        {
            get { return m_StationId; }
            set { m_StationId = value; }
        }
        /// <summary>
        /// 设备标识
        /// </summary>
        private int m_DeviceId;

        public int DeviceId
        {
            get { return m_DeviceId; }
            set { m_DeviceId = value; }
        }
        /// <summary>
        /// 采样对象标识
        /// </summary>
        private int m_ObjectId;

        public int ObjectId
        {
            get { return m_ObjectId; }
            set { m_ObjectId = value; }
        }
        /// <summary>
        /// 隔室标识
        /// </summary>
        private int m_RoomId;

        public int RoomId
        {
            get { return m_RoomId; }
            set { m_RoomId = value; }
        }
        /// <summary>
        /// 采样模块标识
        /// </summary>
        private int m_ModuleId;

        public int ModuleId
        {
            get { return m_ModuleId; }
            set { m_ModuleId = value; }
        }
        /// <summary>
        /// 采样对象类型
        /// </summary>
        private short m_ObjectTypeId;

        /// <summary>
        /// ObjectTypeId, DeviceClass and DeviceTypeId are short codes stored as given; their
        /// meanings are not defined in this class.
        /// </summary>
        public short ObjectTypeId
        {
            get { return m_ObjectTypeId; }
            set { m_ObjectTypeId = value; }
        }
        /// <summary>
        /// 设备类别
        /// </summary>
        private short m_DeviceClass;

        public short DeviceClass
        {
            get { return m_DeviceClass; }
            set { m_DeviceClass = value; }
        }
        /// <summary>
        /// 设备类型
        /// </summary>
        private short m_DeviceTypeId;

        public short DeviceTypeId
        {
            get { return m_DeviceTypeId; }
            set { m_DeviceTypeId = value; }
        }
        /// <summary>
        /// 报警状态
        /// </summary>
        private short m_AlarmStatus;

        /// <summary>
        /// A plain short with no restriction, unlike SwitchAlarmModel whose CurrentAlarmStaus is
        /// documented with the codes 1 to 3.
        /// </summary>
        public short AlarmStatus
        {
            get { return m_AlarmStatus; }
            set { m_AlarmStatus = value; }
        }
        /// <summary>
        /// 战区中文名称
        /// </summary>
        private string m_District;

        public string District
        {
            get { return m_District; }
            set { m_District = value; }
        }
        /// <summary>
        /// 站点中文名称
        /// </summary>
        private string m_Station;

        public string Station
        {
            get { return m_Station; }
            set { m_Station = value; }
        }
        /// <summary>
        /// 设备中文名称
        /// </summary>
        private string m_Device;

        public string Device
        {
            get { return m_Device; }
            set { m_Device = value; }
        }
        /// <summary>
        /// 采样对象中文名称
        /// </summary>
        private string m_Object;

        public string Object
        {
            get { return m_Object; }
            set { m_Object = value; }
        }
        /// <summary>
        /// 报警等级
        /// </summary>
        private string m_AlarmLevel;

        /// <summary>
        /// Kept as a string, so if levels are written as digits, ordering by level compares text,
        /// not numbers: "10" sorts before "9".
        /// </summary>
        public string AlarmLevel
        {
            get { return m_AlarmLevel; }
            set { m_AlarmLevel = value; }
        }
        /// <summary>
        /// 报警信息测点全称
        /// </summary>
        private string m_FullName;

        public string FullName
        {
            get { return m_FullName; }
            set { m_FullName = value; }
        }
        /// <summary>
        /// 报警测量位置
        /// </summary>
        private string m_CurrentMeans;

        /// <summary>
        /// CurrentMeans and CurrentMessage are free text, whereas AlarmValue below is a decimal
        /// that can be compared and summed directly.
        /// </summary>
        public string CurrentMeans
        {
            get { return m_CurrentMeans; }
            set { m_CurrentMeans = value; }
        }
        /// <summary>
        /// 有效值
        /// </summary>
        private string m_CurrentMessage;

        public string CurrentMessage
        {
            get { return m_CurrentMessage; }
            set { m_CurrentMessage = value; }
        }
        /// <summary>
        /// 报警值
        /// </summary>
        private decimal m_AlarmValue;

        public decimal AlarmValue
        {
            get { return m_AlarmValue; }
            set { m_AlarmValue = value; }
        }
        /// <summary>
        /// 报警时间
        /// </summary>
        private DateTime m_AlarmTime;

        /// <summary>
        /// Until set this reads as DateTime.MinValue rather than null, since DateTime is a value
        /// type.
        /// </summary>
        public DateTime AlarmTime
        {
            get { return m_AlarmTime; }
            set { m_AlarmTime = value; }
        }
    }
    /// <summary>
    /// 报表树节点结构
    /// </summary>
    public struct ViewNode
    {
        //排序
        public int nIndex;
        //节点标识
        public int nNodeId;
        //节点名称
        public string strNodeName;
        //父节点标识
        public int nParentId;
        //是否报表类节点
        public bool bReport;
        //父节点名称
        public string strParentName;
    }
}
