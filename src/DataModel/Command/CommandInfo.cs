/*
 * Defines the serial command frame and converts between its fields and raw bytes. A frame is a
 * begin byte, a type byte, a code byte, four length bytes, the payload and an end byte, so it is
 * eight bytes longer than the payload. SetCommandDatas rebuilds the cached frame from the fields.
 * CreateCmd parses raw bytes into a command, and CopyTo moves those parsed fields into a subclass
 * instance before that instance decodes its own payload.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DataModel.Command
{
    /// <summary>
    /// 描述：自定义串口交互命令的基类
    /// </summary>
    public class CommandInfo
    {
        #region 基本属性和方法(命令的格式是：开始符（一个字节）命令类型（一个字节）命令代码（一个字节）命令长度（4个字节，高位在后，地位在前）命令数据（多个字节）结束符（一个字节）)
        /// <summary>
        /// 开始符：0xaa
        /// </summary>
        public const byte CmdBegin = 0xaa;
        /// <summary>
        /// 结束符：0xff
        /// </summary>
        public const byte CmdEnd = 0xff;
        /// <summary>
        /// 命令数据长度
        /// </summary>
        public int DataLength = 0;

        /// <summary>
        /// 命令类型
        /// </summary>
        public ECommandTye CmdType = ECommandTye.SetCommand;
        /// <summary>
        /// 命令代码
        /// </summary>
        public byte CmdCode = 0;
        /// <summary>
        /// 命令数据
        /// </summary>
        public byte[] CmdData = null;
        /// <summary>
        /// 返回命令值
        /// </summary>
        protected byte[] _CommandDatas = null;
        /// <summary>
        /// 返回命令值
        /// </summary>
        public virtual byte[] CommandDatas
        {
            get
            {
                // This is null until SetCommandDatas has run; the public constructor and CreateCmd
                // both run it.
                return _CommandDatas;
            }
        }
        /// <summary>
        /// 设置命令的值
        /// </summary>
        protected virtual void SetCommandDatas(bool ifOnlyBase)
        {
            // Example: DataLength 14 gives a 22-byte frame, with the length at indexes 3 to 6, the
            // payload at 7 to 20 and the end byte at 21.
            _CommandDatas = new byte[8 + DataLength];
            _CommandDatas[0] = CmdBegin;
            _CommandDatas[1] = (byte)CmdType;
            _CommandDatas[2] = CmdCode;
            //将长度转换为字节
            byte[] datalength = BitConverter.GetBytes(DataLength);
            //复制赋值到数组中
            _CommandDatas[3] = datalength[0];
            _CommandDatas[4] = datalength[1];
            _CommandDatas[5] = datalength[2];
            _CommandDatas[6] = datalength[3];

            // DataLength must be at least CmdData.Length, otherwise the copy does not fit and
            // throws; a null CmdData leaves the payload slots zero.
            if (CmdData != null)
            {
                CmdData.CopyTo(_CommandDatas, 7);
            }
            _CommandDatas[_CommandDatas.Length - 1] = CmdEnd;
        }

        /// <summary>
        /// 禁用空的构造函数
        /// </summary>
        protected CommandInfo() { }
        /// <summary>
        /// 设置命令
        /// </summary>
        /// <param name="cmdCode"></param>
        /// <param name="cmdType"></param>
        /// <param name="cmdData"></param>
        public void SetCommand(byte cmdCode, ECommandTye cmdType, byte[] cmdData)
        {
            CmdCode = cmdCode;
            CmdData = cmdData;
            // DataLength is taken from the payload, so the frame size matches it.
            DataLength = cmdData != null ? CmdData.Length : 0;
            CmdType = cmdType;
            SetCommandDatas(false);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="cmdCode"></param>
        /// <param name="cmdType"></param>
        /// <param name="cmdData"></param>
        public CommandInfo(byte cmdCode, ECommandTye cmdType, byte[] cmdData)
        {
            SetCommand(cmdCode, cmdType, cmdData);
        }
        /// <summary>
        /// 创建指定的命令，如果包含错误则返回空
        /// 没有错误则返回正确的命令
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static CommandInfo CreateCmd(byte[] data)
        {
            // Eight bytes is a frame with an empty payload; shorter input, or input with wrong
            // begin or end bytes, cannot be a frame.
            if (data == null || data.Length < 8 || data[0] != CmdBegin || data[data.Length - 1] != CmdEnd)
            {
                return null;
            }
            CommandInfo cmdinfo = new CommandInfo();
            cmdinfo.CmdType = (ECommandTye)data[1];
            cmdinfo.CmdCode = data[2];

            byte[] len = CMDConverter.GetDatas(data, 3, 4);
            cmdinfo.DataLength = CMDConverter.BytesToInts(len)[0];
            // A length that is negative or larger than the room between header and end byte does
            // not reject the input. The command is returned as WrongCmd with no payload, and
            // callers check CmdData. Bytes beyond a valid declared length are dropped.
            if (cmdinfo.DataLength < 0 || cmdinfo.DataLength > data.Length - 8)
            {
                cmdinfo.DataLength = 0;
                cmdinfo.CmdData = null;
                cmdinfo.CmdType = ECommandTye.WrongCmd;
            }
            else
            {
                cmdinfo.CmdData = new byte[cmdinfo.DataLength];
                for (int i = 0; i < cmdinfo.CmdData.Length; i++)
                {
                    cmdinfo.CmdData[i] = data[i + 7];
                }
            }
            // The cached frame is rebuilt from the parsed fields, not copied from the input.
            cmdinfo.SetCommandDatas(false);
            return cmdinfo;
        }

        /// <summary>
        /// 复制自已的数据到另一个对象中
        /// </summary>
        /// <param name="cmdinfo"></param>
        public void CopyTo(CommandInfo cmdinfo)
        {
            if (cmdinfo == null)
            {
                return;
            }
            cmdinfo.CmdCode = this.CmdCode;
            cmdinfo.CmdType = this.CmdType;
            if (CmdData != null)
            {
                cmdinfo.CmdData = new byte[this.CmdData.Length];
                this.CmdData.CopyTo(cmdinfo.CmdData,0);
            }
            else
            {
                cmdinfo.CmdData = null;
            }
            cmdinfo.DataLength = this.DataLength;
            // Passing true tells an overriding subclass to keep the copied CmdData instead of
            // serializing its own fields, which are not filled in yet.
            cmdinfo.SetCommandDatas(true);
        } 
        #endregion
    }
}
