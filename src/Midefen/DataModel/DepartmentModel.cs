namespace Midefen.DataModel
{
    /// <summary>
    /// 机构
    /// </summary>
    public class DepartmentModel
    {
        /// <summary>
        /// 机构标识
        /// </summary>
        private int m_DepartmentId;

        /// <summary>
        /// 机构标识
        /// </summary>
        public int DepartmentId
        {
            // Holds whatever id is set and is not validated; a new instance holds 0.
            get { return m_DepartmentId; }
            set { m_DepartmentId = value; }
        }
        /// <summary>
        /// 机构名称
        /// </summary>
        private string m_DepartmentName;

        /// <summary>
        /// 机构名称
        /// </summary>
        public string DepartmentName
        {
            get { return m_DepartmentName; }
            set { m_DepartmentName = value; }
        }
        /// <summary>
        /// 机构地点
        /// </summary>
        private string m_Location;

        /// <summary>
        /// 机构地点
        /// </summary>
        public string Location
        {
            // Location and Remark may be null when the source leaves them empty.
            get { return m_Location; }
            set { m_Location = value; }
        }
        /// <summary>
        /// 描述说明
        /// </summary>
        private string m_Remark;

        /// <summary>
        /// 描述说明
        /// </summary>
        public string Remark
        {
            get { return m_Remark; }
            set { m_Remark = value; }
        }
      
    }
}
