/*
 * Keeps the settings for the element used in calibration: element name, spectral line, a start and
 * end channel range, and whether the peak search is held to that range. The single instance is
 * made on first read of DemarcateElementC, which loads the file named by GlobalDefine at once.
 * After that the values are read-only properties and change only through SaveConfig, which sets
 * them and rewrites the whole file. The saved lines are key, tab, value, using the key names
 * LoadConfig matches regardless of case.
 */
using System;
using System.Text;
using CommonTool;

namespace DataModel
{
    /// <summary>
    /// 标定的可标元素线性配置文件，对线性元素进行范围设置等；
    /// </summary>
    public class DemarcateElementConfig:ConfigBase 
    {
        #region Singleton
        private static DemarcateElementConfig _DemarcateElementC = null;
        private DemarcateElementConfig()
        {
            this.ConfigFileName = GlobalDefine.DemarcateElementConfig_ConfigFileName;
            this.LoadConfig();
        }

        public static DemarcateElementConfig DemarcateElementC
        {
            get
            {
                // Created lazily on first access with no locking; the loaded values then last for
                // the life of the process.
                if (_DemarcateElementC == null)
                {
                    _DemarcateElementC = new DemarcateElementConfig();
                }
                return _DemarcateElementC;
            }
        }
        #endregion

        private string _ElementName = "Br";
        public string ElementName
        {
            get { return _ElementName; }
        }

        private byte _Line = 0;
        public byte Line
        {
            get { return _Line; }
        }

        private int _StartChannel = GlobalDefine.DemarcateElementConfig_StartChannel;
        public int StartChannel
        {
            get { return _StartChannel; }
        }

        private int _EndChannel = GlobalDefine.DemarcateElementConfig_EndChannel;
        public int EndChannel
        {
            get { return _EndChannel; }
        }

        /// <summary>
        /// Stored as a byte; IfRestrictPeak reads true only when it equals exactly 1.
        /// </summary>
        private Byte _IfRestrictPeak = 1; //是否进行峰位范围限制
        public bool IfRestrictPeak
        {
            get { return _IfRestrictPeak == 1; }
        }

        protected override void LoadConfig()
        {
            base.LoadConfig();
            foreach (string s in base.Config.Keys)
            {

                #region if
                // Keys are compared in lower case, so ElementName, elementname and ELEMENTNAME all
                // match; the element name is the only value taken as text.
                if (s.ToLower() == "elementname")
                {

                   _ElementName = base.Config[s];
                }
                else
                {
                    double val = 0;
                    // Every other value must parse as a double before it is used, and an
                    // unparsable value or an unknown key leaves the default in place. The casts
                    // truncate, so 12.7 for StartChannel becomes 12.
                    if (double.TryParse(base.Config[s], out val))
                    {
                        switch (s.ToLower())
                        {
                            case "line":
                                _Line = (byte)val;
                                break;
                            case "startchannel":
                               _StartChannel = (int)val;
                                break;
                            case "endchannel":
                                _EndChannel = (int)val;
                                break;
                            case "ifrestrictpeak":
                                _IfRestrictPeak = (byte)(val);
                                break;
                            
                            default:
                                break;
                        }
                    }
                }
                #endregion
            }
            // Drops the parsed key table once the fields hold the values.
            base.Config = null;
        }

        private void SetConfig(string elementName,byte line, int startChannel,int endChannel,bool ifRestrictPeak)
        {
            this._ElementName = elementName;
            this._Line = line;
            this._StartChannel = startChannel;
            this._EndChannel = endChannel;
            this._IfRestrictPeak = (byte)(ifRestrictPeak ? 1 : 0);
        }

        /// <summary>
        /// Sets the fields first and then writes them all, so the file holds the same values as
        /// memory.
        /// </summary>
        public void SaveConfig(string elementName, byte line, int startChannel, int endChannel, bool ifRestrictPeak)
        {
            this.SetConfig(elementName, line, startChannel, endChannel, ifRestrictPeak);
            this.SaveConfig();
        }

        private void SaveConfig()
        {
            StringBuilder sb = new StringBuilder();
            string str = "ElementName" + '\t' + this._ElementName.ToString();
            sb.AppendLine(str);
            string str2 = "Line" + '\t' + this._Line.ToString();
            sb.AppendLine(str2);
            string str3 = "StartChannel" + '\t' + this._StartChannel.ToString();
            sb.AppendLine(str3);
            string str4 = "EndChannel" + '\t' + this._EndChannel.ToString();
            sb.AppendLine(str4);
            string str5 = "IfRestrictPeak" + '\t' + this._IfRestrictPeak.ToString();
            sb.AppendLine(str5);
            FileManage.Write(this.ConfigFileName, sb.ToString());
        }
    }
}
