using System;
using System.Collections.Generic;

namespace DataModel
{
    /// <summary>
    /// 描述：系统参数类的基类
    /// </summary>
    public class ConfigBase
    {
        /// <summary>
        /// 配置文件路径
        /// </summary>
        protected string ConfigFileName = ""; 
        /// <summary>
        /// 指味配置内容
        /// </summary>
        protected Dictionary<string, string> Config = new Dictionary<string, string>() ;

        /// <summary>
        /// 禁止在外面创建对象
        /// </summary>
        protected ConfigBase() { }

        /// <summary>
        /// 加至配置项
        /// </summary>
        /// <param name="key">配置项的名，区分大小写</param>
        /// <param name="value">配置项的值</param>
        private void AddConfigValue(string key, string value)
        {
            // Keys are case-sensitive and only the first occurrence of a key is kept; a later
            // duplicate line in the file is silently ignored.
            if (!Config.ContainsKey(key))
            {
                Config.Add(key, value);
            }
        }

        /// <summary>
        /// 加载配置文件
        /// 配置项解析时以一个或多个空格或者制表符为分隔
        /// </summary>
        protected virtual void LoadConfig()
        {
            // An empty file name skips loading entirely, leaving every setting at its field
            // default.
            if (ConfigFileName != "")
            {
                string[] configDatas = CommonTool.FileManage.Read(ConfigFileName);
                if (configDatas != null && configDatas.Length > 0)
                {
                    for (int i = 0; i < configDatas.Length; i++)
                    {
                        string data = configDatas[i];
                        // Tabs and spaces are both separators, so a value that itself contains
                        // spaces is split into pieces here.
                        string[] datas = data.Split(new char[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        // Lines with only a key and no value are dropped.
                        if (datas != null && datas.Length > 1)
                        {
                            string key = datas[0];
                            string value = "";
                            for (int j = 1; j < datas.Length; j++)
                            {
                                // Extra value pieces are rejoined with single spaces, so "Name  A
                                // B" becomes key "Name", value "A B"; original spacing is not
                                // preserved.
                                value += datas[j] + " ";
                            }
                            AddConfigValue(key, value.Trim(' '));
                        }
                        datas = null;
                    }
                }
                configDatas = null;
                CommonTool.MemoryManage.Clear();
            }
        }
    }
}
