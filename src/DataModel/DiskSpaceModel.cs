/*
 * Carries one disk-space reading taken at CheckTime: total disk space, space allocated and used by
 * the database, and free disk space, all as decimal. Properties only store and return their
 * fields, so no value is derived from another and no unit is fixed here.
 */
using System;

namespace DataModel
{
    /// <summary>
    /// 磁盘空间
    /// </summary>
    public class DiskSpaceModel
    {
        /// <summary>
        /// 记录时间
        /// </summary>
        private System.DateTime m_CheckTime;

        /// <summary>
        /// CheckTime is a value type and reads as DateTime.MinValue until set, never null.
        /// </summary>
        public System.DateTime CheckTime
        {
            get { return m_CheckTime; }
            set { m_CheckTime = value; }
        }
        /// <summary>
        /// 磁盘总空间
        /// </summary>
        private decimal m_DiskSpace;

        public decimal DiskSpace
        {
            get { return m_DiskSpace; }
            set { m_DiskSpace = value; }
        }
        /// <summary>
        /// 已分配空间
        /// </summary>
        private decimal m_DBAllocSpace;

        public decimal DBAllocSpace
        {
            get { return m_DBAllocSpace; }
            set { m_DBAllocSpace = value; }
        }
        /// <summary>
        /// 已使用空间
        /// </summary>
        private decimal m_DBUserSpace;

        public decimal DBUserSpace
        {
            get { return m_DBUserSpace; }
            set { m_DBUserSpace = value; }
        }
        /// <summary>
        /// 磁盘空间余额
        /// </summary>
        private decimal m_DiskFreeSpace;

        public decimal DiskFreeSpace
        {
            get { return m_DiskFreeSpace; }
            set { m_DiskFreeSpace = value; }
        }
    }
}
