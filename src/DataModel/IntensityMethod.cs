/*
 * Holds one measurement method with its description and element settings, and orders methods by
 * ascending ID.
 */
using System;
using System.Xml.Serialization;

namespace DataModel
{
    /// <summary>
    /// 描述：测量方法
    /// </summary>
    [Serializable]
    public class IntensityMethod:IComparable<IntensityMethod>
    {
        /// <summary>
        /// 方法代码
        /// </summary>
        public int ID;
        /// <summary>
        /// 描述
        /// </summary>
        public string Desc;
        /// <summary>
        /// 元素数，每个元素的信息在Xml中定义
        /// </summary>
        public int ElementCount
        {
            get
            {
                // A null element array counts as zero elements.
                if (Elements == null)
                {
                    return 0;
                }
                else 
                return this.Elements.Length;
            }
        }
        public ElementInfo[] Elements = null;
        /// <summary>
        /// 比较ID
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(IntensityMethod other)
        {
            // Sorting compares IDs only; other must not be null, because its ID is read directly.
            return this.ID.CompareTo(other.ID);
        }
    }
}
