using System;

namespace DataModel
{
    /// <summary>
    /// 描述：数据转换类
    /// </summary>
    public class DMDataConverter
    {
        /// <summary>
        /// 电压转换为具体值
        /// </summary>
        /// <param name="voltage"></param>
        /// <returns></returns>
        private static double VoltageTo(double voltage)
        {
            //数模转换公式 码值=实际电压输出 × 2 16 / 4.096V
            double convertValue = Math.Round(voltage * Math.Pow(2, 16) / GlobalDefine.ADDAConfig_DAMaxValue, 0);
            return convertValue;
        }
        /// <summary>
        /// 将电压值转换为Word类型
        /// </summary>
        /// <param name="voltage"></param>
        /// <returns></returns>
        public static UInt16 VoltageToWord(double voltage)
        {
            // Codes are limited to 0..65535, so inputs at or above 4.096 V or below 0 V
            // saturate.
            UInt16 value = (UInt16)Math.Max(0, Math.Min(UInt16.MaxValue, DMDataConverter.VoltageTo(voltage)));
            return value;
        }
        /// <summary>
        /// 将电压值转换为SWord类型
        /// </summary>
        /// <param name="voltage"></param>
        /// <returns></returns>
        public static Int16 VoltageToSWord(double voltage)
        {
            // Codes are limited to -32768..32767, so inputs at or above 2.048 V saturate.
            Int16 value = (Int16)Math.Max(Int16.MinValue, Math.Min(Int16.MaxValue, DMDataConverter.VoltageTo(voltage)));
            return value;
        }

        /// <summary>
        /// 将Word类型转换为电压值
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        private static double WToVoltage(int word)
        {
            // Inverse of VoltageTo: a word of 16000 gives 16000 × 4.096 / 65536 = 1.0 V.
            return GlobalDefine.ADDAConfig_DAMaxValue * word / (Math.Pow(2, 16));
        }
        /// <summary>
        /// 将Word类型转换为电压值
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        public static double WordToVoltage(UInt16 word)
        {
            return DMDataConverter.WToVoltage(word);
        }
        /// <summary>
        /// 将SWord类型转换为电压值
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        public static double SWordToVoltage(Int16 word)
        {
            return DMDataConverter.WToVoltage(word);
            
        }

      

        /// <summary>
        /// 从一个数组中读取指定的数据
        /// </summary>
        /// <param name="data">数组</param>
        /// <param name="begin">起始位置</param>
        /// <param name="length">长度</param>
        /// <returns></returns>
        public static byte[] GetDatas(byte[] data, int begin, int length)
        {
            return CommonTool.DataArray<byte>.GetDatas(data, begin, length);
        }
    }
}
