/*
 * Converts command payload values to and from byte arrays: strings as UTF-16 little-endian text,
 * voltages as two-byte words through DMDataConverter, ints as four bytes, and doubles and DateTime
 * ticks as eight bytes in BitConverter's machine byte order. The array helpers pair a public entry
 * point with a private worker that takes the byte width. The array decoders read whole groups only
 * and ignore trailing bytes that do not fill a group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DataModel.Command
{
    /// <summary>
    /// 指令数据的转换，一些辅助函数
    /// </summary>
    class CMDConverter
    {

        #region from bytes
        public static String GetString(byte[] data)
        {
            return Encoding.Unicode.GetString(data);
        }

        public static byte[] GetBytes(String s)
        {
            return Encoding.Unicode.GetBytes(s);
        }

        /// <summary>
        /// Each voltage takes 2 bytes, so three voltages give a six-byte array.
        /// </summary>
        public static byte[] VoltagesToBytes(double[] datas)
        {
            return CMDConverter.DoublesToBytes(datas, 2);
        }

        public static double[] BytesToVoltages(byte[] datas)
        {
            return CMDConverter.BytesToDoubles(datas, 2);
        }

        /// <summary>
        /// The width picks the encoding in GetBytesFromDouble: 2 means a voltage word and any other
        /// value an eight-byte double, so the width passed here must match that encoding.
        /// </summary>
        private static byte[] DoublesToBytes(double[] datas, int length)
        {
            byte[] datasBytes = new byte[datas.Length * length];
            for (int i = 0; i < datas.Length; i++)
            {
                byte[] temp = CMDConverter.GetBytesFromDouble(datas[i], length);
                temp.CopyTo(datasBytes, i * length);
            }
            return datasBytes;
        }

        private static double[] BytesToDoubles(byte[] datas, int length)
        {
            // Integer division drops a partial group: 17 bytes at width 8 give two values, and the
            // last byte is ignored.
            double[] dr = new double[datas.Length / length];
            for (int i = 0; i < dr.Length; i++)
            {
                byte[] dd = new byte[length];
                for (int j = 0; j < length; j++)
                {
                    dd[j] = datas[i * length + j];
                }
                dr[i] = CMDConverter.GetDoubleFromBytes(dd, length);
            }
            return dr;
        }

        private static byte[] GetBytesFromDouble(double d, int length)
        {
            // The voltage is first turned into a signed 16-bit word, then into its two bytes;
            // decoding reverses both steps through SWordToVoltage.
            if (length == 2) // 对于电压数据
            {
                short s = DMDataConverter.VoltageToSWord(d);
                return BitConverter.GetBytes(s);
            }
            else
            {
                return CMDConverter.DoubleToBytes(d);
            }
        }

        private static double GetDoubleFromBytes(byte[] d, int length)
        {
            if (length == 2)
            {
                short s = BitConverter.ToInt16(d, 0);
                return DMDataConverter.SWordToVoltage(s);
            }
            else
            {
                return BytesToDouble(d);
            }
        }

        public static byte[] IntsToBytes(params int[] datas)
        {
            byte[] datasBytes = new byte[datas.Length * 4];
            for (int i = 0; i < datas.Length; i++)
            {
                byte[] temp = BitConverter.GetBytes(datas[i]);
                temp.CopyTo(datasBytes, i * 4);
            }
            return datasBytes;
        }

        public static int[] BytesToInts(byte[] datas)
        {
            // Same rule as BytesToDoubles: 10 bytes give two ints, and the last two bytes are
            // unread.
            int[] retInts = new int[datas.Length / 4];
            for (int i = 0; i < retInts.Length; i++)
            {
                byte[] dd = new byte[4];
                for (int j = 0; j < 4; j++)
                {
                    dd[j] = datas[i * 4 + j];
                }
                retInts[i] = BitConverter.ToInt32(dd, 0);
            }
            return retInts;
        }

        public static double BytesToDouble(byte[] data)
        {
            return BitConverter.ToDouble(data, 0);
        }

        public static byte[] DoubleToBytes(double data)
        {
            return BitConverter.GetBytes(data);
        }

        public static byte[] DoublesToBytes(double[] data)
        {
            return DoublesToBytes(data, 8);
        }

        public static double[] BytesToDoubles(byte[] data)
        {
            return BytesToDoubles(data, 8);
        }

        public static byte[] TimeToBytes(DateTime dt)
        {
            // Only the tick count is written; DateTime.Kind is not stored, so BytesToTime gives
            // back a value of kind Unspecified.
            Int64 data = dt.Ticks;
            return BitConverter.GetBytes(data);
        }

        public static DateTime BytesToTime(byte[] data)
        {
            Int64 t = BitConverter.ToInt64(data, 0);
            DateTime dt = new DateTime(t);
            return dt;
        }


        #endregion

        public static byte[] GetDatas(byte[] data, int begin, int length)
        {
            return DMDataConverter.GetDatas(data, begin, length);
        }
    }
}
