/*
 * Builds and parses connection-control commands on top of CommandInfo, accepting only the Connect,
 * Disconnect and Reset codes. The public constructor stores the connection fields and then calls
 * SetCommandDatas, which packs them into CmdData before the base class finishes the command.
 * CreateCmdConnection works the other way: CommandInfo.CreateCmd parses the raw bytes, the code is
 * checked, and the payload is read either as a one-byte status or as the six-byte way, index and
 * baud layout.
 */
using System;
using System.Collections.Generic;

namespace DataModel.Command
{
    public class CMDConnection : CommandInfo
    {
        private byte ConnectWay = 0;
        private byte DeviceIndex = 0;
        private int BaudRate = 115200;
        private byte _Connected = 0;
        /// <summary>
        /// True only when the status byte is exactly 1; any other value, including other nonzero
        /// bytes, reads as not connected.
        /// </summary>
        public bool Connected
        {
            get
            {
                return _Connected == 1;
            }
        }

        public string[] ConnectPara
        {
            get
            {
                // Way 0 gives three strings, e.g. index 3 at 115200 gives {"0", "COM3", "115200"};
                // any other way gives only {"1", index}, with no baud rate.
                if (ConnectWay == 0)
                {
                    return new string[] { 0.ToString(), "COM" + DeviceIndex.ToString(), BaudRate.ToString() }; 
                }
                else
                {
                    return new string[] {1.ToString(), DeviceIndex.ToString() };
                }
            }
        }

        protected CMDConnection()
        {
        }

        public CMDConnection(byte cmdCode, byte connectway,byte dIndex,int bandRate,ECommandTye cmdType)
        {
            if (cmdCode != (byte)ECommandCode.Connect
                && cmdCode != (byte)ECommandCode.Disconnect
                && cmdCode != (byte)ECommandCode.Reset)
            {
                // Any other code is replaced by Undefined rather than rejected, so the object is
                // still built.
                this.CmdCode = (byte)ECommandCode.Undefined;
            }
            else
            {
                this.CmdCode = cmdCode;
            }
            // The constructor turns any nonzero way into 1, while CreateCmdConnection stores the
            // received byte unchanged.
            this.ConnectWay = connectway==0?(byte)0:(byte)1;
            this.DeviceIndex = dIndex;
            this.BaudRate = bandRate;
            this.CmdType = cmdType;
            if (this.CmdType == ECommandTye.Data)
            {
                // For a Data reply the connectway argument doubles as the status byte, which is
                // sent as the one-byte payload.
                this._Connected = connectway;
            }
            SetCommandDatas(false);
        }

        protected override void SetCommandDatas(bool ifOnlyBase)
        {
            if (!ifOnlyBase && CmdType == ECommandTye.Data)
            {
                // A Data reply carries only the 1-byte connected state.
                DataLength = 1;
                CmdData = new byte[] { _Connected };
            }
            else if (!ifOnlyBase)
            {
                // The payload holds the way byte, the device index, then the baud rate as the four
                // bytes returned by CMDConverter.IntsToBytes, copied from offset 2.
                DataLength = 1+1+4;
                CmdData = new byte[DataLength];
                int index = 0;
                CmdData[index++] = ConnectWay;
                CmdData[index++] = DeviceIndex;
                byte[] b = CMDConverter.IntsToBytes(new int[] { BaudRate });
                b.CopyTo(this.CmdData, index);
            }
            base.SetCommandDatas(ifOnlyBase);
        }

        public static CMDConnection CreateCmdConnection(byte[] datas)
        {
            CommandInfo info = CommandInfo.CreateCmd(datas);
            if (info == null || info.CmdData == null || info.CmdData.Length < 1)
            {
                return null;
            }
            if (info.CmdCode != (byte)ECommandCode.Connect
                && info.CmdCode != (byte)ECommandCode.Disconnect
                && info.CmdCode != (byte)ECommandCode.Reset)
            {
                return null;
            }
            byte[] cdata = info.CmdData;
            CMDConnection newInfo = new CMDConnection();
            info.CopyTo(newInfo);
            // A one-byte payload is a connection status reply; otherwise the full six-byte layout
            // is read, and a payload of 2 to 5 bytes yields null.
            if (cdata.Length == 1)
            {
                newInfo._Connected = cdata[0];
            }
            else if (cdata.Length < 6)
            {
                return null;
            }
            else
            {
                int index = 0;
                newInfo.ConnectWay = cdata[index++];
                newInfo.DeviceIndex = cdata[index++];
                byte[] b = CMDConverter.GetDatas(cdata, index, 4);
                // Bytes 2 to 5 are turned back into the baud rate, and any bytes past the sixth
                // are ignored.
                newInfo.BaudRate = CMDConverter.BytesToInts(b)[0];
            }
            info = null;
            return newInfo;
        }
    }
}
