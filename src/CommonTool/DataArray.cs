using System;

namespace CommonTool
{
    /// <summary>
    /// 描述：数组操作
    /// </summary>
    public static class DataArray<T>
    {
        /// <summary>
        /// 从数组中读取从begin开始的length个数据
        /// </summary>
        public static T[] GetDatas(T[] data, int begin, int length)
        {
            // Throws unless length ≥ 0 and begin + length ≤ data.Length.
            T[] datas = new T[length];
            Array.Copy(data, begin, datas, 0, length);
            return datas;
        }
    }
}
