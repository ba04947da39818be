/*
 * Represents one log entry and writes it as a tab-separated line to the file named by
 * GlobalDefine. AddLog adds a column header when the file does not exist yet. The first entry
 * therefore creates a file with a header and one row, and later entries only append a row.
 */
using System;
using System.Text;
using System.IO;

namespace DataModel
{
    /// <summary>
    /// 描述：日志信息
    /// </summary>
    public class LogInfo
    {
        /// <summary>
        /// 日志时间
        /// </summary>
        public DateTime LogTime;
        /// <summary>
        /// 操作
        /// </summary>
        public string Operation="";
        /// <summary>
        /// 操作执行状态
        /// 作成功或者失败
        /// </summary>
        public string OperationStatus="";
        /// <summary>
        /// 操作反馈的信息，如果操作成功，则为成功相关的信息
        /// 否则为失败的错误信息
        /// </summary>
        public string Message="";
        /// <summary>
        /// 创建实例
        /// </summary>
        /// <param name="time"></param>
        /// <param name="oper"></param>
        /// <param name="operStatus"></param>
        /// <param name="message"></param>
        public LogInfo(DateTime time, string oper, string operStatus, string message)
        {
            LogTime = time;
            Operation = oper;
            OperationStatus = operStatus;
            Message = message;
        }
        /// <summary>
        /// 添加日志
        /// </summary>
        public void AddLog()
        {
            string fileName = GlobalDefine.LogInfo_LogFileName;
            StringBuilder sb = new StringBuilder();
            // The existence check chooses between creating the file with a header and appending to
            // it, so the header is written only once.
            if (!File.Exists(fileName))
            {
                sb.AppendLine(LogFileHead());
                sb.AppendLine(GetLogSaveString());
                CommonTool.FileManage.Write(fileName, sb.ToString());
            }
            else
            {
                sb.AppendLine(GetLogSaveString());
                CommonTool.FileManage.AppendText(fileName, sb.ToString());
            }
        }

        /// <summary>
        /// 日志头
        /// </summary>
        /// <returns></returns>
        private string LogFileHead()
        {
            return "LogTime\tOperation\tOperationStatus\tMessage";
        }
        /// <summary>
        /// 获取保存的字符串
        /// </summary>
        /// <returns></returns>
        private string GetLogSaveString()
        {
            // Columns follow the header order; the time uses GlobalDefine.TimeToStringFormat and
            // the three text fields are written as they are.
            return this.LogTime.ToString(GlobalDefine.TimeToStringFormat) + "\t"
                + Operation + "\t" + OperationStatus + "\t" + Message;
        }
    }
}
