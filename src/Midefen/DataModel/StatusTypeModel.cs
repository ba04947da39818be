/*
 * Pairs a short StatusTypeId with its StatusTypeName; both properties just store and return their
 * fields, starting at 0 and null.
 */
namespace Midefen.DataModel
{
    /// <summary>
    ///状态类型 
    /// </summary>
    public class StatusTypeModel
    {
        /// <summary>
        /// 状态类型标识
        /// </summary>
        private short m_StatusTypeId;

        public short StatusTypeId
        {
            get { return m_StatusTypeId; }
            set { m_StatusTypeId = value; }
        }
        /// <summary>
        /// 状态类型名称
        /// </summary>
        private string m_StatusTypeName;

        public string StatusTypeName
        {
            get { return m_StatusTypeName; }
            set { m_StatusTypeName = value; }
        }

    }
}
