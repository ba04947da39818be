/*
 * Gathers the user-facing Chinese text the program shows: window and axis titles, status and
 * button labels, validation prompts, device and USB error messages, setup reminders and motor
 * names. Every member is a public const string, so callers read them by name with no instance. The
 * values are compiled into the code that uses them, so a change only takes effect once that code
 * is rebuilt.
 */
namespace DataModel
{
    public class Information
    {
        public const string EHM_X100_MainForm = "大气重金属软件";
        public const string InfoMation = "提示";
        public const string Connected = "已连接";
        public const string ConnectSuccess = "连接成功！";
        public const string ConnectFail = "连接失败！";
        public const string DisConnectSuccess = "断开成功！";
        public const string DisConnectFail = "断开失败！";
        public const string ResetSuccess = "复位成功！";
        public const string DisConnected = "已断开";
        public const string Initializing = "初始化中";
        /// <summary>
        /// Axis titles for the result chart: time on X and concentration in ppm on Y.
        /// </summary>
        public const string MeasureResultXTitle = "时间";
        public const string MeasureResultYTitle = "浓度(ppm)";
        public const string Voltage = "电压(V)";
        /// <summary>
        /// The Mid X title is current in mA, and the Y title is data.
        /// </summary>
        public const string MeasureMidXTitle = "电流(mA)";
        public const string MeasureMidYTitle = "数据";
        public const string InitializeFirst = "请先初始化！";
        public const string Normal = "正常";
        public const string Error = "异常";
        public const string CloseD = "关闭";
        public const string Open = "开";
        public const string Close = "关";
        public const string ResponseTimeNull = "响应时间不能为空！";
        public const string AfterPointNull = "小数位数不能为空！";
        public const string ShowPointCountNull = "显示点数不能为空！";
        public const string ResponseTimeGreaterThanTwo = "响应时间大于1秒！";
        /// <summary>
        /// This allows 0 to 10 decimal places, a count that GlobalDefine.GetNumToStringFormat turns
        /// into a format such as "f10".
        /// </summary>
        public const string AfterPointOToTen = "小数位数0到10！";
        /// <summary>
        /// SysShowPointCount states a range of 1000 to 10000 points, and HMIShowPointCount states
        /// 1000 to 100000.
        /// </summary>
        public const string SysShowPointCount = "显示点数从1000到10000！";
        public const string HMIShowPointCount = "显示点数从1000到100000！";
        public const string SaveSuccess = "保存成功！";
        public const string MeasuringExit = "正在测量中，是否强制退出？";
        public const string MeasuringProtect = "正在测量中，请先暂停测量！";
        /// <summary>
        /// Show-mode labels: concentration value, concentration trend chart and spectrum.
        /// </summary>
        public const string ShowWayM = "浓度值";
        public const string ShowWayMSpec = "浓度趋势图";
        public const string ShowWaySpec = "谱图";
        public const string SpecFile = "谱图文件";
        public const string Show = "显示";
        public const string Measure = "测量";
        public const string Pause = "暂停";
        public const string Debug = "调试";
        public const string Setting = "配置";
        public const string ShutDown = "关机";
        public const string StartTimeAvgPInputNull = "开始时间或平均点数不能为空！";
        public const string No = "否";
        public const string Yes = "是";
        public const string OpenXRay = "开高压";
        public const string CloseXRay = "关高压";
        public const string OpenPump = "打开泵";
        public const string ClosePump = "关闭泵";
        public const string Scan = "扫描";
        public const string Scaning = "扫描中！";
        public const string ScanFinished = "扫描完成！";
        public const string FitElement = "纯元拟合";
        public const string Filter = "滤光片";
        public const string FilterZero = "无";
        public const string FilterAll = "所有";
        public const string MeasureCondition = "测量设置使用该条件，请先修改测量设置！";
        public const string StandardCondition = "标样设置使用该条件，请先修改标样设置！";
        public const string EnergyDemarcateSuccessful = "能量刻度成功！";
        public const string EnergyDemarcateFailed = "能量刻度失败！";
        public const string CalMethodElementNull = "请先编辑元素！";
        public const string CalMethodSampleDataNull = "标样数不能少于2！";

        /// <summary>
        /// Idle, Enrichment, PreHeat and EnergyDemarcate share names with DeviceStatus members.
        /// </summary>
        public const string Idle = "空闲";
        public const string SwitchOn = "舱门打开，请关闭！";

        public const string Setting_FilterTemp = "请输入滤纸加热温度！";
        /// <summary>
        /// Each Range text stops mid-sentence before the limits, so a caller must append values
        /// such as those from MeasureConfigRange. The prompt above each one asks for the input
        /// itself.
        /// </summary>
        public const string Setting_FilterTempRange = "滤纸加热温度取值范围为";

        public const string Setting_XPreheatTime = "请输入X光管预热时间！";
        public const string Setting_XPreheatTimeRange = "X光管预热时间取值范围为";

        public const string Setting_Time = "请输入富集时间！";
        public const string Setting_TimeRange = "富集时间取值范围为";

        public const string Setting_ConstantFlow = "请输入恒定流量！";
        public const string Setting_ConstantFlowRange = "恒定流量取值范围为";

        public const string Setting_ProtectFlow = "请输入最低保护流量！";
        /// <summary>
        /// Message for the rule that, in volume mode, the protect flow must be below the constant
        /// flow.
        /// </summary>
        public const string Setting_VolumeModelPGC = "总体积模式时最体保护流量必须小于恒定流量！";
        public const string Setting_ProtectFlowRange = "最低保护流量取值范围为";

        public const string Setting_Volume = "请输入体积！";
        public const string Setting_VolumeRange = "体积取值范围为";

        public const string Setting_SelectCondition = "请选择条件！";

        public const string Setting_SelectMethod = "请选择计算方法！";
        /// <summary>
        /// These four pieces build one message at run time: the method cannot calculate an element,
        /// then a request to choose again. StopSign is a full-width comma and Circle is a
        /// full-width full stop.
        /// </summary>
        public const string Setting_MethodElementF = "计算方法不能计算元素";
        public const string Setting_StopSign = "，";
        public const string Setting_Circle = "。";
        public const string Setting_MethodElementS = "请重新选择！";
        public const string Setting_SetMeasureElement = "请设置元素！";

        public const string Setting_ConnectTempCom = "请连接温控设备并检查串口设置！";
        public const string Setting_ConnectTempHumidityCom = "请连接温湿度控制设备并检查串口设置！";
        public const string Setting_ConnectNotSame = "请分别设置温控串口和温湿度串口！";

        /// <summary>
        /// ERR1 to ERR14 report command-channel faults: invalid channel, missing frame head or
        /// tail, parity, undefined control word, wrong length, buffer not ready, oversize request,
        /// busy channels, busy DAC or SPI, transfer error and no connection.
        /// </summary>
        public const string ERR1 = "通道号无效！";
        public const string ERR2 = "命令不完整，无帧头或帧尾！";
        public const string ERR3 = "奇偶校验位不正确！";
        public const string ERR4 = "控制字未定义！";
        public const string ERR5 = "数据或命令长度不正确！";
        public const string ERR6 = "缓存未就位！";
        public const string ERR7 = "所请求的数据超长！";
        public const string ERR8 = "通道0~7正忙，无法响应新命令！";
        public const string ERR9 = "通道8~15正忙，无法响应新命令！";
        public const string ERR10 = "通道0~15正忙，无法响应新命令！";
        public const string ERR11 = "DAC正忙，无法响应新命令！";
        public const string ERR12 = "SPI发送正忙，无法响应新命令！";
        public const string ERR13 = "数据传输错误，请检查设备连接！";
        public const string ERR14 = "请先连接设备！";

        /// <summary>
        /// ERR15 reports a busy motor.
        /// </summary>
        public const string ERR15 = "电机忙！";

        /// <summary>
        /// ERR31 to ERR48 describe USB driver results such as invalid handle, device not found, I/O
        /// error, bad parameters, EEPROM failures and unknown error.
        /// </summary>
        public const string ERR31 = "USB设备异常--无效句柄！";
        public const string ERR32 = "USB异常--未找到设备！";
        public const string ERR33 = "USB异常--不能打开设备！";
        public const string ERR34 = "USB异常--输入输出错误！";
        public const string ERR35 = "USB异常--资源不足！";
        public const string ERR36 = "USB异常--无效参数！";
        public const string ERR37 = "SB异常--无效波特率！";
        public const string ERR38 = "USB异常--设备没有打开供清除缓存！";
        public const string ERR39 = "USB异常--设备没有打开供写入！";
        public const string ERR40 = "USB异常--写入失败！";
        public const string ERR41 = "USB异常--EEPROM读取失败！";
        public const string ERR42 = "USB异常--EEPROM写入失败！";
        public const string ERR43 = "USB异常--EEPROM清空失败！";
        public const string ERR44 = "USB异常--EEPROM未就绪！";
        public const string ERR45 = "USB异常--EEPROM未被编程！";
        public const string ERR46 = "USB异常--无效args！";
        public const string ERR47 = "USB异常--不支持！";
        public const string ERR48 = "USB异常--未知错误！";

        public const string MeasureFirst = "请先测量！";
        public const string StoppingMeasure = "停止测量中，请等待！";
        public const string Measuring = "正在测量中！";
        public const string Enrichment = "富集";
        public const string PreHeat = "预热";
        public const string EnergyDemarcate = "能量刻度";
        public const string StandardSample = "标样";
        public const string BlankOne = "空白样1";
        public const string BlankTwo = "空白样2";
        /// <summary>
        /// Refers to the same limit as GlobalDefine.MotorConfig_ConvolveUseTimes, which defaults to
        /// 100.
        /// </summary>
        public const string ConvolveArriveUseCount = "卷纸已经达到最大使用次数！";
        public const string ConvolveMoveError = "卷纸电机移动错误！";
        public const string EnrichmentOne = "富集样1";
        public const string EnrichmentTwo = "富集样2";

        /// <summary>
        /// Setup reminders, each asking for a step such as motor, condition, energy calibration,
        /// standard sample, calculation method, measurement or pure-element spectrum setup to be
        /// done first.
        /// </summary>
        public const string SetMotorFirst = "请先进行电机设置！";
        public const string SetConditionFirst = "请先进行条件设置！";
        public const string ConnectSetDP5First = "请先连接DP5并设置！";
        public const string SetEnergyDemarcateFirst = "请先进行能量刻度设置！";
        public const string SetEnergyDemarcateCondition = "请先设置能量刻度条件！";
        public const string SetStandardFist = "请先进行标样设置！";
        public const string SetStandardSpecNotExist = "标样设置中标准谱文件不存在！";
        public const string SetStandardStdElementNull = "请先设置标样设置中标准元素！";
        public const string SetStandardConditionNull = "标样设置中条件不存在！";
        public const string SetCalMethodFirst = "请先设置计算方法！";
        public const string SetMeasureConfigFirst = "请先进行测量设置！";
        public const string SetMeasureConfigElementNull = "请先设置测量元素！";
        public const string SetMeasureConfigConditionNull = "请先选择测量条件！";
        public const string SetMeasureConfigCalMethodNull = "请先选择测量计算方法！";
        public const string SetMeasureConfigCalMethodElementNull = "请先设置测量计算方法中元素！";
        public const string SetMeasureConfigCalMethodStandardSampleNull = "请先设置测量计算方法中标样！";
        /// <summary>
        /// The F and E pairs are the text before and after an element name that the caller inserts.
        /// </summary>
        public const string SetMeasureConfigCalMethodPureNotExistF = "请先设置测量计算方法中元素";
        public const string SetMeasureConfigCalMethodPureNotExistE = "的纯元素谱！";
        public const string SetPureSpectrumFirst = "请先进行纯元素谱设置！";

        public const string SetMeasureConfigCalMethodFitElementF = "请先设置元素";
        public const string SetMeasureConfigCalMethodFitElementE = "的拟合元素！";

        public const string ChannelValue = "通道";
        public const string CountValue = "计数";

        public const string Time = "时间";

        /// <summary>
        /// The concentration unit here is μg/m^3, unlike the ppm in MeasureResultYTitle.
        /// </summary>
        public const string Consistency = "浓度(μg/m^3)";

        public const string PortUsed = "端口被使用！";

        /// <summary>
        /// The motor names line up with the GlobalDefine motor indexes: paper pretension 0, roll
        /// paper 1, filter 2 and standard sample 3. The filter motor has one label for each
        /// position, One to Three.
        /// </summary>
        public const string MotorPaperFilter = "滤纸预紧电机";
        public const string MotorConvolve = "卷纸电机";
        public const string MotorFilterOne = "滤光片电机-1";
        public const string MotorFilterTwo = "滤光片电机-2";
        public const string MotorFilterThree = "滤光片电机-3";
        public const string MotorStandard = "标样电机";
        /// <summary>
        /// Direction labels: left/up and right/down.
        /// </summary>
        public const string LeftUp = "左/上";
        public const string RightDown = "右/下";
    }
}
