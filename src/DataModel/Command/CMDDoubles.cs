/*
 * Command that carries an array of doubles as its payload. The public constructor encodes them
 * eight bytes each into CmdData and sets DataLength. CreateCMDDoubles decodes a received byte
 * stream back into ParaDatas after CommandInfo.CreateCmd has turned it into a CommandInfo.
 */
using System;
using System.Collections.Generic;

namespace DataModel.Command
{
    public class CMDDoubles : CommandInfo
    {
        public double[] ParaDatas = null;

        protected CMDDoubles() { }
        public CMDDoubles(byte cmdCode, ECommandTye cmdType, params double[] data)
        {
            this.CmdCode = cmdCode;
            this.CmdType = cmdType;
            this.ParaDatas = data;
            SetCommandDatas(false);
        }
        /// <summary>
        /// When ifOnlyBase is true the payload is not re-encoded and the current CmdData is kept;
        /// either way the base step runs afterwards.
        /// </summary>
        protected override void SetCommandDatas(bool ifOnlyBase)
        {
            if (!ifOnlyBase)
            {
                this.CmdData = CMDConverter.DoublesToBytes(this.ParaDatas);
                if (this.CmdData != null)
                {
                    this.DataLength = this.CmdData.Length;
                }
            }
            base.SetCommandDatas(false);
        }

        public static CMDDoubles CreateCMDDoubles(byte[] datas)
        {
            CommandInfo cmd = CommandInfo.CreateCmd(datas);
            if (cmd == null)
            {
                return null;
            }
            byte[] cmdData = cmd.CmdData;
            // The protected constructor gives an empty instance, and CopyTo fills its base fields
            // before ParaDatas is decoded. A failed parse yields null instead.
            CMDDoubles cmdDoubles = new CMDDoubles();
            cmd.CopyTo(cmdDoubles);
            if (cmdData != null)
            {
                cmdDoubles.ParaDatas = CMDConverter.BytesToDoubles(cmdData);
            }
            cmd = null;
            return cmdDoubles;
        }
    }
}
