/*
 * Holds the measurement settings as one lazily created instance. The constructor reads the file
 * named in GlobalDefine through ConfigBase, and LoadConfig maps the raw key/value pairs onto typed
 * fields whose defaults come from GlobalDefine. SaveConfig takes a full set of new values and
 * checks each against MeasureConfigRange on a throwaway copy. It then applies them and writes
 * every setting back as a tab-separated key and value line that the loader can read again.
 * Spectrum-saving choices are kept as five integer flags, set from the file or from a SaveSpectrum
 * array, and exposed as booleans and as the SaveSpecs list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CommonTool;

namespace DataModel
{
    /// <summary>
    /// 描述：测量参数对象
    /// </summary>
    public class MeasureConfig : ConfigBase
    {
        /// <summary>
        /// Backing field for the single instance; it stays null until first access.
        /// </summary>
        private static MeasureConfig _MeasureConfigV = null;
        /// <summary>
        /// 参数对象
        /// </summary>
        public static MeasureConfig MeasureConfigV
        {
            get
            {
                // The first read of MeasureConfigV constructs the object, which loads the file at
                // that moment; later reads return the same instance.
                if (_MeasureConfigV == null)
                {
                    _MeasureConfigV = new MeasureConfig();
                }
                return _MeasureConfigV;
            }
        }


        private MeasureConfig()
        {
            // The file name must be set before LoadConfig, because the base loader skips loading
            // when it is empty.
            ConfigFileName = GlobalDefine.MeasureConfig_ConfigFileName;
            LoadConfig();
        }

        /// <summary>
        /// 工作模式
        /// </summary>
        public WorkModel WorkModelV
        {
            get
            {
                // Only 0 means time mode; any other stored byte, such as a WorkModel value of 2 in
                // the file, reads as volume mode.
                if (_WorkModel == 0)
                {
                    return WorkModel.TimeModel;
                }
                else
                {
                    return WorkModel.VolumeModel;
                }
            }
            set
            {
                // The enum is stored as its numeric value, which SaveConfig writes under the
                // WorkModel key.
                _WorkModel = (byte)value;
            }
        }

        /// <summary>
        /// 滤纸加热温度
        /// </summary>
        public double FilterPaperTemp = GlobalDefine.MeasureConfig_FilterPaperTemp;
        /// <summary>
        /// 最低保护流量
        /// </summary>
        public double ProtectFlow = GlobalDefine.MeasureConfig_ProtectFlow;
        /// <summary>
        /// 体积
        /// </summary>
        public double VolumeSet = GlobalDefine.MeasureConfig_VolumeSet;
        /// <summary>
        /// Raw work mode byte; the loader, SetMeasureConfig and SaveConfig read or write it
        /// directly without going through WorkModelV.
        /// </summary>
        private byte _WorkModel = 0;
        /// <summary>
        /// 富集时间
        /// </summary>
        public int TimeSet = GlobalDefine.MeasureConfig_TimeSet;
        /// <summary>
        /// 恒定流量
        /// </summary>
        public double ConstantFlow = GlobalDefine.MeasureConfig_ConstantFlow;
        /// <summary>
        /// 温控模块通信口
        /// </summary>
        public byte TempControlComIndex = GlobalDefine.MeasureConfig_TempControlComIndex;
        /// <summary>
        /// 温湿度模块的通信口
        /// </summary>
        public byte TempHumidityComIndex = GlobalDefine.MeasureConfig_TempHumidityComIndex;
        /// <summary>
        /// X光管预热时间
        /// </summary>
        public int XPreHeatTime = GlobalDefine.MeasureConfig_XPreHeatTime;
         /// <summary>
        /// 要测量的元素列表，同时包含一套系数,以字典的方式存储
        /// </summary>
        public Dictionary<string, Filters> MeasureElements = new Dictionary<string, Filters>();
        /// <summary>
        /// 测量条件名，根据第一个元素来定
        /// </summary>
        public string ConditionName = "";
        /// <summary>
        /// 保存测量条件
        /// </summary>
        public int MethodID = 0;
        #region 保存文件相关的定义
        /// <summary>
        /// Flag fields: any non-zero value means the spectrum is saved, and they are written to the
        /// file as plain numbers.
        /// </summary>
        int _SaveBlankOneSpectrum = 0;
        int _SaveBlankTwoSpectrum = 0;
        int _SaveEnrichOneSpectrum = 0;
        int _SaveEnrichTwoSpectrum = 0;
        int _SaveIntensityCoefficient = 0;
        /// <summary>
        /// 是否保存空白片第一遍的谱线
        /// </summary>
        public bool SaveBlankOneSpectrum
        {
            get { return _SaveBlankOneSpectrum != 0; }
        }
        /// <summary>
        /// 是否保存空白片第二遍的谱线
        /// </summary>
        public bool SaveBlankTwoSpectrum
        {
            get { return _SaveBlankTwoSpectrum != 0; }
        }
        /// <summary>
        /// 是否保存富集片第一遍的谱线
        /// </summary>
        public bool SaveEnrichOneSpectrum
        {
            get { return _SaveEnrichOneSpectrum != 0; }
        }
        /// <summary>
        /// 是否保存富集片第二遍的谱线
        /// </summary>
        public bool SaveEnrichTwoSpectrum
        {
            get { return _SaveEnrichTwoSpectrum != 0; }
        }
        /// <summary>
        /// 是否保存标定样品的系数谱
        /// </summary>
        public bool SaveIntensityCoefficient
        {
            get { return _SaveIntensityCoefficient != 0; }
        }
        /// <summary>
        /// 需要保存的谱
        /// </summary>
        public SaveSpectrum[] SaveSpecs
        {
            get
            {
                // The list is built in a fixed order regardless of how the flags were set, and
                // null is returned instead of an empty array when no flag is on.
                List<SaveSpectrum> saveSp = new List<SaveSpectrum>();
                if (this.SaveBlankOneSpectrum)
                {
                    saveSp.Add(SaveSpectrum.BlankOne);
                }
                if (this.SaveBlankTwoSpectrum)
                {
                    saveSp.Add(SaveSpectrum.BlankTwo);
                }
                if (this.SaveEnrichOneSpectrum)
                {
                    saveSp.Add(SaveSpectrum.EnrichOne);
                }
                if (this.SaveEnrichTwoSpectrum)
                {
                    saveSp.Add(SaveSpectrum.EnrichTwo);
                }
                if (this.SaveIntensityCoefficient)
                {
                    saveSp.Add(SaveSpectrum.IntensityCoefficient);
                }
                if (saveSp.Count > 0)
                {
                    return saveSp.ToArray();
                }
                else
                    return null;
            }
        }
        private void SetSaveSpec(SaveSpectrum saves)
        {
            // Each value turns on exactly one flag; a value outside the five cases changes
            // nothing.
            switch (saves)
            {
                case SaveSpectrum.BlankOne:
                    _SaveBlankOneSpectrum = 1;
                    break;
                case SaveSpectrum.BlankTwo:
                    _SaveBlankTwoSpectrum = 1;
                    break;
                case SaveSpectrum.EnrichOne:
                    _SaveEnrichOneSpectrum = 1;
                    break;
                case SaveSpectrum.EnrichTwo:
                    _SaveEnrichTwoSpectrum = 1;
                    break;
                case SaveSpectrum.IntensityCoefficient:
                    _SaveIntensityCoefficient = 1;
                    break;
                default:
                    break;
            }
        }
        private void SetSaveSpecs(SaveSpectrum[] saves)
        {
            // All flags are cleared first, so the array replaces the previous choice; a null or
            // empty array turns every flag off.
            this._SaveBlankOneSpectrum = 0;
            _SaveBlankTwoSpectrum = 0;
            _SaveEnrichOneSpectrum = 0;
            _SaveEnrichTwoSpectrum = 0;
            _SaveIntensityCoefficient = 0;
            if (saves != null && saves.Length > 0)
            {
                for (int i = 0; i < saves.Length; i++)
                {
                    SetSaveSpec(saves[i]);
                }
            }
        }
	#endregion

        /// <summary>
        /// 加载配置
        /// </summary>
        protected override void LoadConfig()
        {
            // The base pass fills Config from the file and keeps the first value when a key
            // repeats exactly. Keys that differ only in letter case stay separate entries, and
            // both reach the switches below.
            base.LoadConfig();
            double tempValue;
            foreach (string key in Config.Keys)
            {
                // Lower-casing lets file keys match in any letter case. The two text-valued keys
                // are handled here and appear in no numeric case.
                switch (key.ToLower())
                {
                    case "measureelements":
                        LoadMeasureElments(Config[key]);
                        break;
                    case "conditionname":
                        ConditionName = Config[key];
                        break;
                    default:
                        break;
                }
                tempValue = 0;
                // Every value is also tried as a number in the current culture; keys whose value
                // does not parse keep their GlobalDefine defaults.
                if (double.TryParse(Config[key], out tempValue))
                {
                    switch (key.ToLower())
                    {
                        case "filterpapertemp":
                            FilterPaperTemp = tempValue;
                            break;
                        case "protectflow":
                            ProtectFlow = tempValue;
                            break;
                        case "volumeset":
                            VolumeSet = tempValue;
                            break;
                        case "workmodel":
                            // Numbers are cast to the field type, dropping fractions: 1.7 stores
                            // 1, which means volume mode.
                            _WorkModel = (byte)(tempValue);
                            break;
                        case "timeset":
                            TimeSet = (int)(tempValue);
                            break;
                        case "constantflow":
                            ConstantFlow = tempValue;
                            break;
                        case "tempcontrolcomindex":
                            TempControlComIndex = (byte)tempValue;
                            break;
                        case "temphumiditycomindex":
                            TempHumidityComIndex = (byte)tempValue;
                            break;
                        case "methodid":
                            MethodID = (int)tempValue;
                            break;
                        case "xpreheattime":
                            XPreHeatTime = (int)tempValue;
                            break;
                        case "saveblankonespectrum":
                            // A flag of 0.5 in the file truncates to 0 and so means the spectrum
                            // is not saved.
                            _SaveBlankOneSpectrum = (int)tempValue;
                            break;
                        case "saveblanktwospectrum":
                            _SaveBlankTwoSpectrum = (int)tempValue;
                            break;
                        case "saveenrichonespectrum":
                            _SaveEnrichOneSpectrum = (int)tempValue;
                            break;
                        case "saveenrichtwospectrum":
                            _SaveEnrichTwoSpectrum = (int)tempValue;
                            break;
                        case "saveintensitycoefficient":
                            _SaveIntensityCoefficient = (int)tempValue;
                            break;
                        default:
                            break;
                    }
                }
            }

            // The raw dictionary is released; from here on the typed fields are the only copy of
            // the settings.
            Config = null;

        }


        /// <summary>
        /// Reads the name,code;name,code; text that SaveConfig writes. Example: Cu,3;Zn,4; gives Cu
        /// to 3 and Zn to 4, each cast to Filters without checking that the value is defined.
        /// </summary>
        private void LoadMeasureElments(string measureElment)
        {
            string[] ays = measureElment.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (ays != null && ays.Length > 0)
            {
                for (int i = 0; i < ays.Length; i++)
                {
                    string str = ays[i];
                    string[] tempV = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    // Pieces without a comma-separated code, or whose code is not an integer, are
                    // skipped.
                    if (tempV != null && tempV.Length > 1)
                    {
                        int value = 0;
                        bool isint= int.TryParse(tempV[1], out value);
                        if (isint)
                        {
                            // Dictionary.Add throws on a repeated element name, and that exception
                            // propagates out of the constructor.
                            MeasureElements.Add(tempV[0], (Filters)value);
                        }

                    }
                }

            }
        }

        #region 保存配置
        /// <summary>
        /// 检查值是否在指定的范围内
        /// [min,max]
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="checkValue"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        private T CheckRange<T>(T checkValue, T min, T max,string info) where T:IComparable
        {
            // Both ends of the range are inclusive; the error text is the given prefix with the
            // range appended as min-max.
            string err = info + min + "-"+max+"。";
           // For doubles, CompareTo puts NaN below every number, so a NaN value fails the lower
           // check.
           int re= checkValue.CompareTo(min);
           if (re < 0)
           {
               throw new Exception(err);
           }
           int re1 = checkValue.CompareTo(max);
           if (re1 > 0)
           {
               throw new Exception(err);
           }
           return checkValue;
        }

        private void CheckProtectFlow(byte workMode,double constantF, double protectF) 
        {
            // The protection flow is checked only in volume mode (workMode not 0). In time mode
            // the argument is ignored and ProtectFlow keeps its previous value.
            if (workMode != 0)
            {
                ProtectFlow=CheckRange<double>(protectF,
                    MeasureConfigRange.MConfigR.ProtectFlowMin, MeasureConfigRange.MConfigR.ProtectFlowMax,
                    "最低保护流量取值范围为");
                // The limit is strict: with a constant flow of 10, a protection flow of 10 is
                // rejected and 9.9 passes.
                if (ProtectFlow >= constantF)
                {
                    throw new Exception("总体积模式时最体保护流量必须小于恒定流量！");
                }
            }
        }

        private void SetMeasureConfig(double filterPaperTemp, double protectFlow, double volumeSet, byte workmode,
            int timeSet, double constantFlow, int xpreheatTime,Dictionary<string, Filters> measureElements,
            byte tempControlComIndex,byte tempHumidityComIndex,string conditionName,int methodID,
        SaveSpectrum[] saveSpecs)
        {
            // Fields are assigned one by one as they pass; SaveConfig runs this on a copy first.
            FilterPaperTemp = CheckRange<double>(filterPaperTemp,
                MeasureConfigRange.MConfigR.FilterPaperHeatTemperatureMin,
                MeasureConfigRange.MConfigR.FilterPaperHeatTemperatureMax,
                "滤纸加热温度取值范围为");
            VolumeSet = CheckRange<double>(volumeSet, MeasureConfigRange.MConfigR.VolumeMin,
                MeasureConfigRange.MConfigR.VolumeMax,"体积取值范围为");
            // The work mode is not range-checked; any non-zero byte selects volume mode.
            _WorkModel = workmode;

            TimeSet = CheckRange<int>(timeSet, MeasureConfigRange.MConfigR.EnrichmentTimeMin,
                MeasureConfigRange.MConfigR.EnrichmentTimeMax, "富集时间取值范围为");
            // Each failed range check throws with the message built by CheckRange, which stops the
            // remaining assignments.
            ConstantFlow = CheckRange<double>(constantFlow, MeasureConfigRange.MConfigR.ConstantFlowMin,
                MeasureConfigRange.MConfigR.ConstantFlowMax, "恒定流量取值范围为");
            // ConstantFlow is assigned first, so the protection check compares against the new
            // constant flow and not the old one.
            CheckProtectFlow(workmode,this.ConstantFlow, protectFlow);//检查保护流量

            XPreHeatTime = CheckRange<int>(xpreheatTime, MeasureConfigRange.MConfigR.XPreheatTimeMin,
                MeasureConfigRange.MConfigR.XPreheatTimeMax, "X光管预热时间取值范围为");

            // The caller's dictionary is stored itself, not copied, so later changes to it show up
            // here.
            MeasureElements = measureElements;
            TempControlComIndex = tempControlComIndex;
            TempHumidityComIndex = tempHumidityComIndex;
            ConditionName = conditionName;
            MethodID = methodID;

            SetSaveSpecs(saveSpecs);

        }

        /// <summary>
        /// 保存配置信息
        /// </summary>
        /// <param name="filterPaperTemp"></param>
        /// <param name="protectFlow"></param>
        /// <param name="volumeSet"></param>
        /// <param name="workmode"></param>
        /// <param name="timeSet"></param>
        /// <param name="constantFlow"></param>
        /// <param name="xpreheatTime"></param>
        /// <param name="measureElements"></param>
        /// <param name="tempControlComIndex"></param>
        /// <param name="tempHumidityComIndex"></param>
        /// <param name="conditionName"></param>
        /// <param name="methodID"></param>
        /// <param name="saveSpecs"></param>
        public void SaveConfig(double filterPaperTemp, double protectFlow, double volumeSet, byte workmode,
            int timeSet, double constantFlow, int xpreheatTime, Dictionary<string, Filters> measureElements,
            byte tempControlComIndex,byte tempHumidityComIndex,string conditionName,int methodID, 
            SaveSpectrum[] saveSpecs)
        {
            // The values are checked on a copy first, so a rejected one leaves this configuration
            // as it was.
            ((MeasureConfig)MemberwiseClone()).SetMeasureConfig(filterPaperTemp, protectFlow, volumeSet, workmode,
                timeSet, constantFlow, xpreheatTime, measureElements, tempControlComIndex,tempHumidityComIndex,conditionName,methodID, 
                saveSpecs);
            // This line is reached only when every value passed on the copy, so these checks
            // succeed again.
            SetMeasureConfig(filterPaperTemp, protectFlow, volumeSet, workmode,
                timeSet, constantFlow, xpreheatTime, measureElements, tempControlComIndex,tempHumidityComIndex,conditionName,methodID, 
                saveSpecs);
            // The file is written only after all fields are applied.
            SaveConfig();

        }

        /// <summary>
        /// Writes one key, a tab and the value per line, using the key names LoadConfig recognizes;
        /// numbers use the current culture, which matches the loader's parse.
        /// </summary>
        private void SaveConfig()
        {
            System.Text.StringBuilder sb = new StringBuilder();

            string filterPaperTemp = "FilterPaperTemp" + "\t" + FilterPaperTemp.ToString();
            sb.AppendLine(filterPaperTemp);
            string protectFlow = "ProtectFlow" + "\t" + ProtectFlow.ToString();
            sb.AppendLine(protectFlow);
            string volumeSet = "VolumeSet" + "\t" + VolumeSet.ToString();
            sb.AppendLine(volumeSet);
            string workmode = "WorkModel" + "\t" + _WorkModel.ToString();
            sb.AppendLine(workmode);
            string timeSet = "TimeSet" + "\t" + TimeSet.ToString();
            sb.AppendLine(timeSet);
            string constantFlow = "ConstantFlow" + "\t" + ConstantFlow.ToString();
            sb.AppendLine(constantFlow);
            string xpreheatTime = "XPreHeatTime" + "\t" + XPreHeatTime.ToString();
            sb.AppendLine(xpreheatTime);
            string measureItems = "MeasureElements" + "\t";
            foreach (string key in MeasureElements.Keys)
            {
                // Example: Cu to 3 and Zn to 4 give Cu,3;Zn,4;, and the loader drops the empty
                // piece after the last semicolon.
                measureItems += key + "," + ((int)MeasureElements[key]).ToString() + ";";
            }
            // An empty dictionary writes the key with no value. ConfigBase needs two tokens, so on
            // reload that line is skipped and the list stays empty.
            sb.AppendLine(measureItems);
            string tempcomindex = "TempControlComIndex" + "\t" + TempControlComIndex;
            sb.AppendLine(tempcomindex);
            string temphumiditycomindex = "TempHumidityComIndex" + "\t" + TempHumidityComIndex;
            sb.AppendLine(temphumiditycomindex);
            // A condition name that contains runs of spaces or tabs reloads with single spaces,
            // and an empty name is skipped on reload.
            string conditionName = "ConditionName" + "\t" + ConditionName.ToString();
            sb.AppendLine(conditionName);
            string methodID = "MethodID" + "\t" + MethodID;
            sb.AppendLine(methodID);

            // The five flags are written as their raw integers, so any non-zero value read from
            // the file survives a save unchanged.
            string isSaveBlankOne = "SaveBlankOneSpectrum" + "\t" + this._SaveBlankOneSpectrum.ToString();
            sb.AppendLine(isSaveBlankOne);
            string isSaveBlankTwo = "SaveBlankTwoSpectrum" + "\t" + this._SaveBlankTwoSpectrum.ToString();
            sb.AppendLine(isSaveBlankTwo);
            string isSaveEnrichOne = "SaveEnrichOneSpectrum" + "\t" + this._SaveEnrichOneSpectrum.ToString();
            sb.AppendLine(isSaveEnrichOne);
            string isSaveEnrichTwo = "SaveEnrichTwoSpectrum" + "\t" + this._SaveEnrichTwoSpectrum.ToString();
            sb.AppendLine(isSaveEnrichTwo);
            string isSaveIntensityCoefficient = "SaveIntensityCoefficient" + "\t" + this._SaveIntensityCoefficient.ToString();
            sb.AppendLine(isSaveIntensityCoefficient);

            CommonTool.FileManage.Write(ConfigFileName, sb.ToString());
        } 
	#endregion
    }
}
