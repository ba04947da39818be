/*
 * Formats doubles and decimals with three decimal places and no group separator, using a lazily
 * created single instance that holds the number format.
 */
using System;
using System.Globalization;

namespace DataModel
{
    /// <summary>
    /// 描述：数字转字符串类
    /// </summary>
    public class NumberToString
    {
        private NumberToString()
        {
            // CurrentInfo can be read-only, so a clone is changed instead; the culture in effect
            // at first use is kept for all later calls.
            myFormat = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
            myFormat.NumberDecimalDigits = 3;
            myFormat.NumberGroupSeparator = "";

        }

        private static NumberToString _myToString = null;
        private static NumberToString myToString
        {
            get
            {
                if (_myToString == null)
                {
                    _myToString = new NumberToString();
                }
                return _myToString;
            }
        }
        private NumberFormatInfo myFormat = null;

        private string DblToString(double d)
        {
            // With the n format, 12345.6789 becomes 12345.679 in a culture that uses a point as
            // the decimal separator.
            return d.ToString("n", myFormat);
        }
        private string DclToString(decimal d)
        {
            return d.ToString("n", myFormat);
        }
        /// <summary>
        /// 将double转换为字符串
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static string ToString(double d)
        {
            return myToString.DblToString(d);
        }
        /// <summary>
        /// 将decimal转换为字符串
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static string ToString(decimal d)
        {
            return myToString.DclToString(d);
        }
        /// <summary>
        /// 处理小数点
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static double DealPoint(double d)
        {   
            // Rounds to the same three digits numerically; Math.Round uses round-half-to-even by
            // default.
            return Math.Round(d, myToString.myFormat.NumberDecimalDigits);
        }
    }
}
