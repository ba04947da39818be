/*
 * Describes one role: a short RoleTypeId, its name and description, and an OperateRight string,
 * each passed straight to and from a private field.
 */
namespace Midefen.DataModel
{
    /// <summary>
    /// 角色
    /// </summary>
    public class RptRoleModel
    {
        private short m_RoleTypeId;
        /// <summary>
        /// 角色标识
        /// </summary>
        public short RoleTypeId
        {
            get { return m_RoleTypeId; }
            set { m_RoleTypeId = value; }
        }
        private string m_RoleTypeName;
        /// <summary>
        /// 角色名称
        /// </summary>
        public string RoleTypeName
        {
            get { return m_RoleTypeName; }
            set { m_RoleTypeName = value; }
        }
        private string m_RoleDesciption;
        /// <summary>
        /// 角色说明
        /// </summary>
        public string RoleDesciption
        {
            get { return m_RoleDesciption; }
            set { m_RoleDesciption = value; }
        }
        /// <summary>
        /// Held as one string; this class does not parse it, so its format is set by whatever
        /// writes and reads it.
        /// </summary>
        private string m_OperateRight;
        /// <summary>
        /// 操作权限
        /// </summary>
        public string OperateRight
        {
            get { return m_OperateRight; }
            set { m_OperateRight = value; }
        }
    }
}
