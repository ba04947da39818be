/*
 * Command whose payload is one text string, stored as UTF-16 bytes so that DataLength is twice the
 * character count, for example 4 for "ab". The constructor encodes ParaText straight away.
 * CreateCMDText parses a received stream with CommandInfo.CreateCmd, copies its base fields and
 * decodes CmdData back into ParaText.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DataModel.Command
{
    /// <summary>
    /// 带数据的文本通信数据信息
    /// </summary>
    public class CMDText : CommandInfo
    {

        public string ParaText = "";

        protected CMDText() { }

        public CMDText(byte cmdCode, ECommandTye cmdType, string s)
        {
            this.CmdCode = cmdCode;
            this.CmdType = cmdType;
            this.ParaText = s;
            SetCommandDatas(false);
        }

        /// <summary>
        /// With ifOnlyBase true, CmdData keeps its present bytes instead of being rebuilt from
        /// ParaText.
        /// </summary>
        protected override void SetCommandDatas(bool ifOnlyBase)
        {
            if (!ifOnlyBase)
            {
                this.CmdData = CMDConverter.GetBytes(this.ParaText);
                if (this.CmdData != null)
                {
                    this.DataLength = this.CmdData.Length;
                }
            }
            base.SetCommandDatas(false);
        }

        public static CMDText CreateCMDText(byte[] datas)
        {
            CommandInfo cmd = CommandInfo.CreateCmd(datas);
            if (cmd == null)
            {
                // Null comes back when the generic parse fails; with no CmdData, ParaText stays
                // empty.
                return null;
            }
            byte[] cmdData = cmd.CmdData;
            CMDText cmdText = new CMDText();
            cmd.CopyTo(cmdText);
            if (cmdData != null)
            {
                cmdText.ParaText = CMDConverter.GetString(cmdData);
            }
            cmd = null;
            return cmdText;
        }
    }
}
