/*
 * Holds the settings for the attenuator drive calculation: a condition name, a common drive
 * channel with its allowed error, a channel range with a flag for limiting the peak search to it,
 * a line, an element name and a fine gain. As in DemarcateElementConfig, the single instance comes
 * from EHMXInitConfigV, which loads the configured file on first use. LoadConfig reads key and
 * value pairs from the base class and matches keys in lower case. Only SaveConfig writes the file,
 * always with all nine keys. FineGain is the one setting with a public setter, and it is not among
 * SaveConfig's parameters.
 */
using System;
using System.Text;
using CommonTool;

namespace DataModel
{
    //衰减器驱动量计算方法初始化配置
    public class EHMXInitConfig : ConfigBase
    {
        #region Singleton
        private static EHMXInitConfig _EHMXInitConfigV = null;

        private EHMXInitConfig()
        {
            this.ConfigFileName = GlobalDefine.EHMXInitConfig_ConfigFileName;
            this.LoadConfig();
        }


        public static EHMXInitConfig EHMXInitConfigV
        {
            get
            {
                // Built on first access without locking; the instance and its values are then
                // shared by all callers.
                if (_EHMXInitConfigV == null)
                {
                    _EHMXInitConfigV = new EHMXInitConfig();
                }
                return _EHMXInitConfigV;
            }
        }
        #endregion
        //衰减系数计算序号
        private string _ConditionName = "";
        public string ConditionName
        {
            get { return _ConditionName; }
        }

        //统一驱动道址
        private int _Channel = GlobalDefine.EHMXInitConfig_Channel;
        public int Channel
        {
            get { return _Channel; }
        }

        //自进行范围限制的下限道址点
        private int _StartChannel = 0;
        public int StartChannel
        {
            get { return _StartChannel; }
        }

        //自进行范围限制的上限道址点
        private int _StopChannel = GlobalDefine.EHMXInitConfig_StopChannel;
        public int StopChannel
        {
            get { return _StopChannel; }
        }

        //是否进行峰位范围限制
        private int _IfRestrictPeak = 0;
        /// <summary>
        /// Any nonzero stored value reads as true, so a file value of 2 also turns the limit on.
        /// </summary>
        public bool IfRestrictPeak
        {
            get { return _IfRestrictPeak != 0; }
        }

        //限制的谱线
        private byte _Line = 0;
        public byte Line
        {
            get { return _Line; }
        }


        //统一驱动道址允许的误差
        private int _ChannelError = 1;
        public int ChannelError
        {
            get { return _ChannelError; }
        }

        //作为一体化计算的元素名
        private string _ElementText = "Mn";
        public string ElementText
        {
            get { return _ElementText; }
        }

        private int _FineGain = GlobalDefine.EHMXInitConfig_FineGain;
        public int FineGain
        {
            get { return _FineGain; }
            set { _FineGain = value; }
        }



        protected override void LoadConfig()
        {
            base.LoadConfig();
            foreach (string s in base.Config.Keys)
            {
                #region if
                // ElementText and ConditionName are kept as raw text, so a numeric-looking name
                // such as 1 stays a string.
                if (s.ToLower() == "elementtext")
                {

                   _ElementText = base.Config[s];
                }
                else if (s.ToLower() == "conditionname")
                {
                    _ConditionName = base.Config[s];
                }
                else
                {
                    double val = 0;
                    // All remaining keys need a value that parses as a double, and the cast then
                    // truncates, so 255.9 for Channel becomes 255. Values that fail to parse and
                    // unknown keys are skipped without error, keeping the defaults.
                    if (double.TryParse(base.Config[s], out val))
                    {
                        switch (s.ToLower())
                        {
                            case "startchannel":
                               _StartChannel = (int)val;
                                break;
                            case "stopchannel":
                                _StopChannel = (int)val;
                                break;
                            case "ifrestrictpeak":
                                _IfRestrictPeak = (int)val;
                                break;
                            case "line":
                               _Line = (byte)val;
                                break;
                            case "channel":
                                _Channel =(int)val;
                                break;
                            case "channelerror":
                                _ChannelError = (int)val;
                                break;
                            case "finegain":
                                _FineGain = (int)val;
                                break;
                            default:
                                break;
                        }
                    }
                }
                #endregion
            }
            // Releases the parsed table; LoadConfig runs only from the private constructor, so it
            // is read once per process.
            base.Config = null;
        }

        private void SetConfig(string conditionName, int startChannel, int stopChannel, bool ifRestrictPeak, byte line, int channel, int channelError,string elementText)
        {
            this._ConditionName = conditionName;
            this._StartChannel = startChannel;
            this._StopChannel = stopChannel;
            
            // The flag is stored as 1 or 0, which LoadConfig reads back through the ifrestrictpeak
            // key.
            this._IfRestrictPeak = ifRestrictPeak?1:0;
            this._Line = line;
            this._Channel = channel;
            this._ChannelError = channelError;
            this._ElementText = elementText;
        }

        /// <summary>
        /// Replaces eight settings and writes the file. FineGain is written with whatever value it
        /// holds, so a fine gain set through the property is persisted by the next call here.
        /// </summary>
        public void SaveConfig(string conditionName, int startChannel, int stopChannel, bool ifRestrictPeak, byte line, int channel, int channelError,string elementText)
        {
            this.SetConfig(conditionName, startChannel, stopChannel, ifRestrictPeak, line, channel, channelError,elementText);
            this.SaveConfig();
        }

        private void SaveConfig()
        {
            StringBuilder sb = new StringBuilder();
            string str = "ConditionName" + '\t' + this._ConditionName.ToString();
            sb.AppendLine(str);
            string str2 = "StartChannel" + '\t' + this._StartChannel.ToString();
            sb.AppendLine(str2);
            string str3 = "StopChannel" + '\t' + this._StopChannel.ToString();
            sb.AppendLine(str3);
            string str4 = "IfRestrictPeak" + '\t' + this._IfRestrictPeak.ToString();
            sb.AppendLine(str4);
            string str5 = "Line" + '\t' + this._Line.ToString();
            sb.AppendLine(str5);
            string str6 = "Channel" + '\t' + this._Channel.ToString();
            sb.AppendLine(str6);
            string str7 = "ChannelError" + '\t' + this._ChannelError.ToString();
            sb.AppendLine(str7);
            string str8 = "ElementText" + '\t' + this._ElementText.ToString();
            sb.AppendLine(str8);
            string str9 = "FineGain" + '\t' + this._FineGain.ToString();
            sb.AppendLine(str9);
            // Overwrites the file through FileManage.Write with one key-tab-value line per
            // setting, using the names LoadConfig recognises, so a save followed by a fresh load
            // gives the same values.
            FileManage.Write(ConfigFileName, sb.ToString());
        }


    }
}
