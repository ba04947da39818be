using System;

namespace CommonTool
{
    /// <summary>
    /// 描述：内存管理
    /// </summary>
    public static class MemoryManage
    {
        /// <summary>
        /// 释放不再使用的内存
        /// </summary>
        public static void Clear()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
