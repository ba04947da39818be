/*
 * Holds the tube voltage, tube current and scan time in one instance, created on first access and
 * filled from the configuration file named in GlobalDefine. Values start from the GlobalDefine
 * defaults and are overwritten only by keys whose values parse as numbers. The properties are
 * read-only, and nothing here writes the file.
 */
using System;

namespace DataModel
{
    /// <summary>
    /// 描述：扫描条件
    /// </summary>
    public class ScanConfig : ConfigBase
    {
        private static ScanConfig _ScanConfigV = null;
        public static ScanConfig ScanConfigV
        {
            get
            {
                if (_ScanConfigV == null)
                {
                    _ScanConfigV = new ScanConfig();
                }
                return _ScanConfigV;
            }
        }

        private ScanConfig()
        {
            // The file name is set before LoadConfig, because the base loader does nothing when it
            // is empty.
            ConfigFileName = GlobalDefine.ScanConfig_ConfigFileName;
            LoadConfig();
        }

        #region 扫描条件配置
        private double _TubVoltage = GlobalDefine.ScanConfig_TubVoltage;
        /// <summary>
        /// 管压
        /// </summary>
        public double TubVoltage
        {
            get { return _TubVoltage; }
        }
        private double _TubCurrent = GlobalDefine.ScanConfig_TubCurrent;
        /// <summary>
        /// 管流
        /// </summary>
        public double TubCurrent
        {
            get { return _TubCurrent; }
        }
        
        private int _ScanTime = GlobalDefine.ScanConfig_ScanTime;
        /// <summary>
        /// 扫描时间
        /// </summary>
        public int ScanTime
        {
            get
            {
                return _ScanTime;
            }
        }
        #endregion

        protected override void LoadConfig()
        {
            base.LoadConfig();
            double tempValue;
            foreach (string key in Config.Keys)
            {
                tempValue = 0;
                // Keys match in any letter case; a value that does not parse leaves the default in
                // place.
                if (double.TryParse(Config[key], out tempValue))
                {
                    switch (key.ToLower())
                    {
                        case "tubvoltage":
                            _TubVoltage = tempValue;
                            break;
                        case "tubcurrent":
                            _TubCurrent = tempValue;
                            break;
                        case "scantime":
                            // Fractional scan times are truncated, so 2.9 loads as 2.
                            _ScanTime = (int)tempValue;
                            break;
                        default:
                            break;
                    }
                }
            }
            // The raw key/value dictionary is released once the typed fields are filled.
            Config = null;
        }
    }
}
