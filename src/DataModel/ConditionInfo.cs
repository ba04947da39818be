/*
 * Describes one measurement condition (tube voltage, tube current, filter and measure time) under
 * a name. ConditionName alone decides both equality and sort order, so two conditions with the
 * same name but different settings count as equal.
 */
using System;

namespace DataModel
{
    public class ConditionInfo : IComparable<ConditionInfo>,IEquatable<ConditionInfo>
    {
        public string ConditionName = "";
        public double TubVoltage = 0.0;
        public double TubCurrent = 0.0;
        public Filters FilterValue = Filters.One;
        public int MeasureTime = 0;
        /// <summary>
        /// 实体进行复制
        /// </summary>
        /// <returns></returns>
        public ConditionInfo Copy()
        {
            ConditionInfo data = new ConditionInfo();
            data.ConditionName = this.ConditionName;
            data.TubVoltage = this.TubVoltage;
            data.TubCurrent = this.TubCurrent;
            data.FilterValue = this.FilterValue;
            data.MeasureTime = this.MeasureTime;
            return data;
        }

        #region IComparable<ConditionInfo> 成员

        /// <summary>
        /// Uses string.CompareTo, which is culture-sensitive, and a null ConditionName here throws.
        /// A null other sorts first.
        /// </summary>
        public int CompareTo(ConditionInfo other)
        {
            if (other == null)
            {
                return 1;
            }
            return this.ConditionName.CompareTo(other.ConditionName);
        }

        #endregion

        #region IEquatable<ConditionInfo> 成员

        /// <summary>
        /// List&lt;T&gt;.Contains and IndexOf go through this method, so they match by name only.
        /// </summary>
        public bool Equals(ConditionInfo other)
        {
            if (other == null)
            {
                return false;
            }
            return this.ConditionName == other.ConditionName;
        }

        #endregion
    }
}
