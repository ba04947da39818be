/*
 * Holds one record that ties a card number and the ChinessName, Sex and WorkNo values to a
 * district, station and device, each given both as an int id and as a name. Every property only
 * reads or writes its own private field with no checks, so ids read 0 and strings read null until
 * set.
 */
namespace Boson.DataModel.FollowModel
{
    public class GDCardDistributeModel
    {
        /// <summary>
        /// Each id and its matching name (DistrictId with District, and so on) are set separately;
        /// nothing here keeps the pair in step.
        /// </summary>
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
        /// Held as int, so a card number can go only up to 2147483647 and keeps no leading zeros.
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
        private string m_Sex;

        public string Sex
        {
            get { return m_Sex; }
            set { m_Sex = value; }
        }
        private string m_WorkNo;

        public string WorkNo
        {
            get { return m_WorkNo; }
            set { m_WorkNo = value; }
        }
    }
}
