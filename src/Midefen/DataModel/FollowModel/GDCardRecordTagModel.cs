/*
 * Holds the same district, station, device, card number and ChinessName values as
 * GDCardRecordModel, but instead of a single ActionTime it carries an int CardRecordTag and a
 * LastActionTime. Every property is a plain store with no checks.
 */
using System;

namespace Midefen.DataModel.FollowModel
{
    public class GDCardRecordTagModel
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
        /// A plain int starting at 0; its meaning is not fixed by this class, and any value is
        /// accepted.
        /// </summary>
        private int m_CardRecordTag;

        public int CardRecordTag
        {
            get { return m_CardRecordTag; }
            set { m_CardRecordTag = value; }
        }
        /// <summary>
        /// Reads as DateTime.MinValue until assigned, so a test such as LastActionTime &lt;
        /// someTime is true for an instance that was never filled.
        /// </summary>
        private DateTime m_LastActionTime;

        public DateTime LastActionTime
        {
            get { return m_LastActionTime; }
            set { m_LastActionTime = value; }
        }
    }
}
