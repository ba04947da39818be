/*
 * Builds and parses data packets that carry sampled values for a set of channels. The constructor
 * accepts the scan-data code and the three sampling codes and marks the command as Data. It then
 * serializes a payload of channel count, channel list, per-channel point count and values, which
 * the base class frames. CreateCmdScanDataInfo validates the frame through CommandInfo.CreateCmd,
 * reads the same fields back, and checks that the declared value bytes fit in the payload.
 */
using System;
using System.Collections.Generic;

namespace DataModel.Command
{
    /// <summary>
    /// 描述：扫描数据类
    /// </summary>
    public class CMDSampleScanData : CommandInfo
    {
        /// <summary>
        /// 通道总数
        /// </summary>
        public byte ChanCounts = 0;
        /// <summary>
        /// 通道列表,最大为0xff
        /// </summary>
        public byte[] ChanMaps = null;
        /// <summary>
        /// 每个通道的点数
        /// </summary>
        public int EveryChanDataCount = 0;
        /// <summary>
        /// 扫描的数据
        /// </summary>
        public double[] ScanDatas = null;
        /// <summary>
        /// 使用默认的构造函数创建对象
        /// </summary>
        protected CMDSampleScanData()
        {
        }

        /// <summary>
        /// 创建扫描数据包
        /// DataLength=ChanCounts(1字节)+通道列表+EveryChanDataCount(4字节)+ScanDatas(数据的字节数)
        /// </summary>
        /// <param name="chanCounts"></param>
        /// <param name="chanMaps"></param>
        public CMDSampleScanData(byte chanCounts, byte[] chanMaps, int everyChanDataCount, double[] datas,byte cmdCode)
        {
            ChanCounts = chanCounts;
            ChanMaps = chanMaps;
            EveryChanDataCount = everyChanDataCount;
            ScanDatas = datas;
            // Unknown codes become CmdInvalidCmd instead of being rejected; the packet is still
            // built.
            if ( cmdCode != CommandCode.CmdScanData
                && cmdCode != CommandCode.CmdLDSample
                && cmdCode != CommandCode.CmdADSample
                && cmdCode != CommandCode.CmdGetDegree)
            {
                CmdCode = CommandCode.CmdInvalidCmd;
            }
            else
            {
                CmdCode = cmdCode;
            }
            CmdType = ECommandTye.Data;
            SetCommandDatas(false);
        }

        /// <summary>
        /// 以自定义的格式发送数据
        /// </summary>
        protected override void SetCommandDatas(bool ifOnlyBase)
        {
            if (!ifOnlyBase)
            {
                // Five bytes cover the count byte and the four-byte point count, plus one byte per
                // channel; each value then takes two bytes. Example: 2 channels and 200 values
                // give 2 + 5 + 400 = 407 bytes.
                DataLength = ChanCounts + 5;
                if (ScanDatas != null)
                {
                    DataLength += ScanDatas.Length * 2;
                }
                CmdData = new byte[DataLength];
                int index = 0;
                CmdData[index++] = ChanCounts;
                if (ChanMaps != null)
                {
                    ChanMaps.CopyTo(CmdData, index);
                    // Here the index moves by the list's own length, so ChanMaps.Length and
                    // ChanCounts must agree for the point count to sit where the parser reads it.
                    index += ChanMaps.Length;
                }
                byte[] everyChanDataCount = CMDConverter.IntsToBytes(EveryChanDataCount);
                everyChanDataCount.CopyTo(CmdData, index);
                index += 4;
                byte[] scandatas = CMDConverter.VoltagesToBytes(ScanDatas);
                scandatas.CopyTo(CmdData, index);
            }
            base.SetCommandDatas(false);
        }

        /// <summary>
        /// 解析扫描数据包
        /// 注意：如果解析失败，则返回值为空
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        public static CMDSampleScanData CreateCmdScanDataInfo(byte[] datas)
        {
            CommandInfo cmd = CommandInfo.CreateCmd(datas);
            // Seven bytes is the smallest payload this accepts: enough for the count byte, the
            // four-byte point count and two more bytes.
            if (cmd == null||cmd.CmdData==null|| cmd.CmdData.Length < 7)
            {
                return null;
            }
            if (cmd.CmdCode != CommandCode.CmdScanData
                && cmd.CmdCode != CommandCode.CmdLDSample
                && cmd.CmdCode != CommandCode.CmdADSample
                && cmd.CmdCode != CommandCode.CmdGetDegree)
            {
                return null;
            }

            //DataLength=ChanCounts(1字节)+通道列表+EveryChanDataCount(4字节)+ScanDatas(数据的字节数)
            byte[] d = cmd.CmdData;
            CMDSampleScanData scanConfig = new CMDSampleScanData();
            cmd.CopyTo(scanConfig);
            int index = 0;
            scanConfig.ChanCounts = d[index++];
            scanConfig.ChanMaps = CMDConverter.GetDatas(d, index, scanConfig.ChanCounts);
            index +=  scanConfig.ChanCounts;
            byte[] everyChanDataCount = CMDConverter.GetDatas(d, index, 4);
            index += 4;
            scanConfig.EveryChanDataCount = CMDConverter.BytesToInts(everyChanDataCount)[0];
            // The length is computed as a long so that count times points cannot wrap. A negative
            // point count gives a negative length, and a length past the remaining bytes is also
            // rejected. Example: 2 channels of 100 points need 400 bytes after the header.
            long scanDataLength = (long)scanConfig.ChanCounts * scanConfig.EveryChanDataCount * 2;
            if (scanDataLength < 0 || scanDataLength > d.Length - index)
            {
                return null;
            }
            int scanDataCount = (int)scanDataLength;
            // Bytes after the declared values are ignored.
            byte[] scandatas = CMDConverter.GetDatas(d, index, scanDataCount);
            scanConfig.ScanDatas = CMDConverter.BytesToVoltages(scandatas);
            cmd = null;
            return scanConfig;
        }
    }
}
