/*
 * Holds only the district, station and device identification, each as an int id and a name;
 * GDCardDistributeModel, GDCardRecordModel and GDCardRecordTagModel declare these six members
 * themselves rather than deriving from this class.
 */
namespace Midefen.DataModel
{
    /// <summary>
    /// No base type and no constructor, so a new instance has ids of 0 and null names until each
    /// property is set.
    /// </summary>
    public class GDModel
    {
        /// <summary>
        /// 战区标识
        /// </summary>
        private int m_DistrictId;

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
    }
}
