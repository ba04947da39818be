/*
 * Carries one card event: the district, station and device it belongs to, each by id and by name,
 * the card number, the ChinessName value and the ActionTime of the event. Each property only
 * stores and returns its private field, so the instance does no lookup or validation of its own.
 */
using System;

namespace Midefen.DataModel.FollowModel
{
    public class GDCardRecordModel
    {
        private int m_DistrictId;

        public int DistrictId
        {
            get { return m_DistrictId; }
            set { m_DistrictId = value; }
        }
        private int m_StationId;

        public int StationId
        {
            get { return m_StationId; }
            set { m_StationId = value; }
        }
        private int m_DeviceId;

        public int DeviceId
        {
            get { return m_DeviceId; }
            set { m_DeviceId = value; }
        }
        private string m_District;

        public string District
        {
            get { return m_District; }
            set { m_District = value; }
        }
        private string m_Station;

        public string Station
        {
            get { return m_Station; }
            set { m_Station = value; }
        }
        private string m_Device;

        public string Device
        {
            get { return m_Device; }
            set { m_Device = value; }
        }
        /// <summary>
        /// An int, so card numbers go up to 2147483647 and lose any leading zeros.
        /// </summary>
        private int m_ICCardNo;

        public int ICCardNo
        {
            get { return m_ICCardNo; }
            set { m_ICCardNo = value; }
        }
        private string m_ChinessName;

        public string ChinessName
        {
            get { return m_ChinessName; }
            set { m_ChinessName = value; }
        }
        /// <summary>
        /// A value type that reads as DateTime.MinValue until set, never null; its Kind is whatever
        /// the assigned value carries.
        /// </summary>
        private DateTime m_ActionTime;

        public DateTime ActionTime
        {
            get { return m_ActionTime; }
            set { m_ActionTime = value; }
        }
    }
}
