using System;

namespace DataModel
{
    /// <summary>
    /// 描述：标样
    /// </summary>
    public class PureSpectrum:IEquatable<PureSpectrum>,IComparable<PureSpectrum>
    {
        /// <summary>
        /// 元素名称
        /// </summary>
        public string ElementName = "";
        /// <summary>
        /// 标样文件名
        /// </summary>
        public string FileName = "";
        /// <summary>
        /// 是否相等
        /// </summary>
        /// <param name="other">，参数不能为空</param>
        /// <returns></returns>
        public bool Equals(PureSpectrum other)
        {
            if (other == null)
            {
                return false;
            }
            else
                return this.ElementName == other.ElementName;
        }
        /// <summary>
        /// 比较大小
        /// </summary>
        /// <param name="other">，参数不能为空</param>
        /// <returns></returns>
        public int CompareTo(PureSpectrum other)
        {
            if (other == null)
            {
                return 1;
            }
            else
                return this.ElementName.CompareTo(other.ElementName);
        }
    }
}
