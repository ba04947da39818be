/*
 * Gathers several small data classes used around reports and measuring objects: TempletModel ties
 * a template file to a report with flags for the current and system template, RPTItemBase pairs a
 * report number with a name, ObjectModel places a measuring object under a district, station and
 * device with names, a station type, start and end time strings and a switch signal, and
 * DeviceTypeModel pairs a device type id with its name. None of the classes calls another, and
 * each property only reads or writes its own private field.
 */
using System;

namespace Midefen.DataModel
{
    #region 模版模型
    /// <summary>
    /// 模版模型
    /// </summary>
    public class TempletModel
    {
        /// <summary>
        /// 模版标识
        /// </summary>
        private int m_TempletId;

        /// <summary>
        /// TempletId and ReportId are plain ints; nothing in this class checks that the report
        /// exists or keeps ReportId unique across templates.
        /// </summary>
        public int TempletId
        {
            get { return m_TempletId; }
            set { m_TempletId = value; }
        }
        /// <summary>
        /// 报表标识
        /// </summary>
        private int m_ReportId;

        public int ReportId
        {
            get { return m_ReportId; }
            set { m_ReportId = value; }
        }
        /// <summary>
        /// 模版文件
        /// </summary>
        private string m_TempletFile;

        public string TempletFile
        {
            get { return m_TempletFile; }
            set { m_TempletFile = value; }
        }
        /// <summary>
        /// 是否当前使用模版
        /// </summary>
        private bool m_IsSelect;

        /// <summary>
        /// The flag belongs to one template only; the class has no view of other templates, so it
        /// cannot keep a single template selected per report.
        /// </summary>
        public bool IsSelect
        {
            get { return m_IsSelect; }
            set { m_IsSelect = value; }
        }
        /// <summary>
        /// 是否系统模版
        /// </summary>
        private bool m_IsSystem;

        public bool IsSystem
        {
            get { return m_IsSystem; }
            set { m_IsSystem = value; }
        }
        /// <summary>
        /// A new template starts neither selected nor a system template, with TempletId and
        /// ReportId at 0 and TempletFile at null.
        /// </summary>
        public TempletModel()
        {
            m_IsSelect = false;
            m_IsSystem = false;
        }
    }
    #endregion
    #region 报表属性基本信息
    /// <summary>
    /// 报表属性基本信息
    /// </summary>
    public class RPTItemBase
    {
        /// <summary>
        /// RPTIndex and RPTName are independent; an unfilled item reads as index 0 and a null name.
        /// </summary>
        private int m_RPTIndex;
        /// <summary>
        /// 报表编号
        /// </summary>
        public int RPTIndex
        {
            get
            {
                return m_RPTIndex;
            }
            set
            {
                m_RPTIndex = value;
            }
        }
        private string m_RPTName;
        /// <summary>
        /// 报表名
        /// </summary>
        public string RPTName
        {
            get
            {
                return m_RPTName;
            }
            set
            {
                m_RPTName = value;
            }
        }
    }
    #endregion
    /// <summary>
    /// 对象实体
    /// </summary>
    public class ObjectModel
    {
        //父节点标识
        private int m_ParentId;

        /// <summary>
        /// ParentId is stored with no check that it names an existing node, and it reads 0 until
        /// set.
        /// </summary>
        public int ParentId
        {
            get { return m_ParentId; }
            set { m_ParentId = value; }
        }
        //战区标识
        private int m_DistrictId;

        public int DistrictId
        {
            get { return m_DistrictId; }
            set { m_DistrictId = value; }
        }
        //站点标识
        private int m_StationId;

        public int StationId
        {
            get { return m_StationId; }
            set { m_StationId = value; }
        }
        //设备标识
        private int m_DeviceId;

        public int DeviceId
        {
            get { return m_DeviceId; }
            set { m_DeviceId = value; }
        }
        //测点对象标识
        private int m_ObjectId;

        public int ObjectId
        {
            get { return m_ObjectId; }
            set { m_ObjectId = value; }
        }
        //战区名称
        private string m_District;

        public string District
        {
            get { return m_District; }
            set { m_District = value; }
        }
        //中心站名称
        private string m_Station;

        public string Station
        {
            get { return m_Station; }
            set { m_Station = value; }
        }
        //子站名称
        private string m_Device;

        public string Device
        {
            get { return m_Device; }
            set { m_Device = value; }
        }
        //模拟量、开关量名称
        private string m_Object;

        public string Object
        {
            get { return m_Object; }
            set { m_Object = value; }
        }
        //每日首尾站类型
        private string m_station_type;

        public string station_type
        {
            get { return m_station_type; }
            set { m_station_type = value; }
        }
        //每日首尾站类型标
        private int m_station_type_id;

        public int station_id
        {
            get { return m_station_type_id; }
            set { m_station_type_id = value; }
        }
        private string s_Time;

        /// <summary>
        /// S_time and E_time hold times as strings, so no parsing or ordering check happens here;
        /// comparing them as text gives the right order only when both share one fixed-width
        /// format, e.g. "08:05" before "17:30".
        /// </summary>
        public string S_time
        {
            get { return s_Time; }
            set { s_Time = value; }
        }
        private string e_Time;

        public string E_time
        {
            get { return e_Time; }
            set { e_Time = value; }
        }

        //开关量名称
        private string m_Signal_name;

        /// <summary>
        /// The switch name and id are set separately, so they stay matched only if both are
        /// assigned together.
        /// </summary>
        public string singal_name
        {
            get { return m_Signal_name; }
            set { m_Signal_name = value; }
        }
        //开关量标识号
        private int m_Signal_id;

        public int singal_id
        {
            get { return m_Signal_id; }
            set { m_Signal_id = value; }
        }
    }

    /// <summary>
    /// 设备类型实体
    /// </summary>
    public class DeviceTypeModel
    {
        //设备类型标识
        private int m_DeviceTypeId;

        /// <summary>
        /// An int here, while AlarmModel stores DeviceTypeId as a short, so copying from this class
        /// into AlarmModel needs an explicit cast, which wraps in an unchecked context for values
        /// above 32767.
        /// </summary>
        public int DeviceTypeId
        {
            get { return m_DeviceTypeId; }
            set { m_DeviceTypeId = value; }
        }
        //设备类型名称
        private string m_DeviceTypeName;

        public string DeviceTypeName
        {
            get { return m_DeviceTypeName; }
            set { m_DeviceTypeName = value; }
        }
    }
}
