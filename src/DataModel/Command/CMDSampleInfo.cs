/*
 * Builds and parses the sampling parameter packet used by the AD sample, LD sample and GetDegree
 * commands. The constructor stores the settings and serializes them into CmdData, and the base
 * class then wraps that payload in the begin/type/code/length/end frame. CreateCmdScanConfigInfo
 * goes the other way. CommandInfo.CreateCmd validates the frame, the payload's length and command
 * code are checked, and the fields are read back in the same order the writer lays them out.
 */
using System;
using System.Collections.Generic;

namespace DataModel.Command
{
    /// <summary>
    /// 描述：采样类命令(AD采样命令，电流源采样命令，强度修正命令)
    /// </summary>
    public class CMDSampleInfo:CommandInfo
    {
        /// <summary>
        /// 需要扫描的通道总数
        /// </summary>
        public byte ChanCounts = 0;
        /// <summary>
        /// 通道列表,最大为0xff
        /// </summary>
        public byte[] ChanMaps = null;
        /// <summary>
        /// 采样起始时间
        /// </summary>
        public int StartTime = 0;
        /// <summary>
        /// 每次采用平均点数
        /// </summary>
        public byte AvgPoints = 0;
        /// <summary>
        /// 采样点数
        /// </summary>
        public int SamplePoints = 0;
        /// <summary>
        /// 采样间隔时间(ms)
        /// </summary>
        public int IntervalTime = 0;

        /// <summary>
        /// 使用默认的构造函数创建对象
        /// </summary>
        protected CMDSampleInfo()
        {

        }
        /// <summary>
        /// 构造采样数据间隔时间
        /// 扫描参数包数据格式DataLength是根据ChanCounts取的值N
        /// |需要扫描的通道数：1字节|通道1：1字节|....|通道N：1字节|开始扫描延时时间：4字节|每次采样平均值个数：1字节|采样点数：4字节|扫描间隔时间：4字节|
        /// </summary>
        /// <param name="chanCount"></param>
        /// <param name="chanmaps"></param>
        /// <param name="startTime"></param>
        /// <param name="avgpoints"></param>
        /// <param name="samplePoints"></param>
        /// <param name="interval"></param>
        public CMDSampleInfo(byte chanCount, byte[] chanmaps, int startTime, byte avgpoints, int samplePoints,
            int interval,byte cmdCode)
        {
            ChanCounts = chanCount;
            ChanMaps = chanmaps;
            StartTime = startTime;
            AvgPoints = avgpoints;
            SamplePoints = samplePoints;
            IntervalTime = interval;
            // Any other code is replaced by CmdInvalidCmd, but the packet is still built from the
            // given fields.
            if (cmdCode == CommandCode.CmdADSample||
                cmdCode == CommandCode.CmdLDSample||
                cmdCode == CommandCode.CmdGetDegree)
            {
                CmdCode = cmdCode;
            }
            else
            {
                CmdCode = CommandCode.CmdInvalidCmd;
            }
            CmdType = ECommandTye.SetCommand;
            // Passing false makes the override serialize the fields above into CmdData before the
            // base class builds the frame.
            SetCommandDatas(false);
        }

        /// <summary>
        /// 重写基类，构造扫描参数包
        /// </summary>
        protected override void SetCommandDatas(bool ifOnlyBase)
        {
            // ifOnlyBase is true when CopyTo calls in with payload bytes already copied. Skipping
            // the rewrite keeps those bytes instead of overwriting them with this object's
            // still-default fields.
            if (!ifOnlyBase)
            {
                //扫描参数包数据格式DataLength是根据ChanCounts取的值N
                // |需要扫描的通道数：1字节|通道1：1字节|....|通道N：1字节|开始扫描延时时间：4字节|每次采样平均值个数：1字节|采样点数：4字节|扫描间隔时间：4字节|
                DataLength = ChanCounts + 14;
                // With ChanCounts = 3 the payload is 17 bytes: the count at 0, channels at 1 to 3,
                // start time at 4 to 7, averaging count at 8, sample points at 9 to 12 and
                // interval at 13 to 16.
                CmdData = new byte[DataLength];
                int index = 0;
                CmdData[index++] = ChanCounts;
                if (ChanMaps != null)
                {
                    // The channel list is copied only when present, and the index then moves by
                    // ChanCounts, so the list length and the count must agree.
                    ChanMaps.CopyTo(CmdData, index);
                    index += ChanCounts;
                }
                byte[] startTime = CMDConverter.IntsToBytes(StartTime);
                startTime.CopyTo(CmdData, index);
                index += 4;
                CmdData[index++] = AvgPoints;
                byte[] samplePoints = CMDConverter.IntsToBytes(SamplePoints);
                samplePoints.CopyTo(CmdData, index);
                index += 4;
                byte[] interval = CMDConverter.IntsToBytes(IntervalTime);
                interval.CopyTo(CmdData, index);
            }

            // The base call runs in both branches, so the frame is rebuilt from whatever CmdData
            // now holds.
            base.SetCommandDatas(false);
        }
        /// <summary>
        /// 解析扫描参数数据包
        /// 注意：如果解析失败，则返回值为空
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        public static CMDSampleInfo CreateCmdScanConfigInfo(byte[] datas)
        {
            // CreateCmd returns null for a bad frame, and returns a command with null CmdData when
            // the length field is out of range; the check below rejects both.
            CommandInfo cmd = CommandInfo.CreateCmd(datas);
            // Fourteen bytes is the minimum with zero channels; the channel count is checked
            // against the payload length.
            if (cmd == null ||cmd.CmdData==null|| cmd.CmdData.Length < 14 || cmd.CmdData.Length < cmd.CmdData[0] + 14)
            {
                return null;
            }
            // A valid frame with another command code is not a sampling packet, so it also yields
            // null.
            if (cmd.CmdCode != CommandCode.CmdADSample &&
                cmd.CmdCode != CommandCode.CmdLDSample &&
                cmd.CmdCode != CommandCode.CmdGetDegree)
            {
                return null;
            }

            //扫描参数包数据格式DataLength是根据ChanCounts取的值N
            // |需要扫描的通道数：1字节|通道1：1字节|....|通道N：1字节|开始扫描延时时间：4字节|每次采样平均值个数：1字节|采样点数：4字节|扫描间隔时间：4字节|
            byte[] d = cmd.CmdData;
            CMDSampleInfo scanConfig = new CMDSampleInfo();
            // CopyTo brings over the code, type, a copy of the payload and the frame; the typed
            // fields below are then filled from that payload.
            cmd.CopyTo(scanConfig);
            int index = 0;
            scanConfig.ChanCounts = d[index++];
            scanConfig.ChanMaps = CMDConverter.GetDatas(d, index, scanConfig.ChanCounts);
            index += scanConfig.ChanCounts;
            byte[] startTime = CMDConverter.GetDatas(d, index, 4);
            index += 4;
            // Only the first value that BytesToInts returns for the four bytes is used.
            scanConfig.StartTime = CMDConverter.BytesToInts(startTime)[0];
            scanConfig.AvgPoints = d[index++];
            byte[] samplePoints = CMDConverter.GetDatas(d, index, 4);
            index += 4;
            scanConfig.SamplePoints = CMDConverter.BytesToInts(samplePoints)[0];
            byte[] interval = CMDConverter.GetDatas(d, index, 4);
            scanConfig.IntervalTime = CMDConverter.BytesToInts(interval)[0];
            cmd = null;
            return scanConfig;
        }
    }
}
