/*
 * Collects the program-wide defaults and fixed settings: TTL and motor assignments, measurement
 * settings and their limits, AD/DA parameters, peak-search and spectrum defaults, shared byte
 * arrays, file paths and date formats. Other code reads these directly; MeasureConfigRange, for
 * one, starts its limits from the MeasureConfigRange_ values and then replaces them from its file.
 * The path fields are computed from the application base directory when the class is first used.
 * The small static methods turn a DateTime or a digit count into the strings used for data file
 * names and number formatting.
 */
using System;

namespace DataModel
{   
    /// <summary>
    /// Holds only constants, static fields and static methods, so no instance is needed.
    /// </summary>
    public class GlobalDefine
    {
        //TTL常量
        public const int TTLTransfer_WaitTime=0;

        //TTL配置相关
        public const byte TTLConfig_FlowControlTTLGroup = 0;    //流量电磁阀对应的组
        /// <summary>
        /// Each output is a group plus an index: the pump (6), flow valve (7) and fan (5) all sit
        /// in group 0, while the X-ray tube is index 7 of group 2.
        /// </summary>
        public const byte TTLConfig_FlowControlTTLIndex = 7;    //流量电磁阀对应的下标
        public const byte TTLConfig_PumpControlTTLGroup = 0;    //泵对应的组
        public const byte TTLConfig_PumpControlTTLIndex = 6;    //泵对应的下标
        public const byte TTLConfig_XRayControlTTLGroup = 2;    //X光管对应的组
        public const byte TTLConfig_XRayControlTTLIndex = 7;    //Ｘ光管对应的下标
        public const byte TTLConfig_SwitchTTLIndex = 0;    //舱门对应的下标
        public const byte TTLConfig_FanControlTTLGroup = 0;    //风机对应的组
        public const byte TTLConfig_FanControlTTLIndex = 5;    //风机对应的下标

        //电机常量
        public const byte MotorConfig_FilterMotorIndex = 2; //滤光电机对应的下标
        /// <summary>
        /// Step counts for filter positions One to Three, each 1500 steps beyond the one before.
        /// </summary>
        public const ushort MotorConfig_FilterStepOne = 1550;
        public const ushort MotorConfig_FilterStepTwo = 3050;
        public const ushort MotorConfig_FilterStepThree = 4550;

        public const byte MotorConfig_PaperFilterMotorIndex = 0;   //滤纸预紧电机
        public const ushort MotorConfig_PaperFilterStep = 2000;

        public const ushort MotorConfig_RotaryEncoderStep = 229;    //写死的旋转编码器产生一个脉冲对应的下位机脉冲数

        public const int MotorConfig_ConvolveUseTimes = 100;   //卷纸使用的最大次数
        public const int MotorConfig_WaitMoveTime = 10;        //移动之前等待时间（秒）
        public const byte MotorConfig_ConvolveMotorIndex = 1;   //卷纸电机对应的下标
        public const ushort MotorConfig_ConvolveMotorStep = 5000;

        public const byte MotorConfig_StandardSampleMotorIndex = 3; //标样电机对应的下标
        public const ushort MotorConfig_StandardSampleStep = 4500;

        public const ushort MotorConfig_StartFrequence = 300; //起步频率
        public const ushort MotorConfig_StopFrequence = 1000; //停止频率
        public const ushort MotorConfig_AddSubtractStep = 16;//匀加速减速步数

        //测量配置相关
        public const double MeasureConfig_FilterPaperTemp = 25d;//测量配置值－滤纸预紧温度
        public const double MeasureConfig_ProtectFlow = 0.2;   //测量配置值－最低保护流量
        public const double MeasureConfig_VolumeSet = 10;      //测量配置值－总体积
        /// <summary>
        /// This casts WorkModel.TimeModel, the enum's first member, so the stored default is 0.
        /// </summary>
        public const byte MeasureConfig_WorkModel = (byte)WorkModel.TimeModel; //测量配置值－工作模式
        /// <summary>
        /// 1440 minutes is 24 hours.
        /// </summary>
        public const int MeasureConfig_TimeSet = 1440;  //测量配置值－定时模式（分钟）
        public const double MeasureConfig_ConstantFlow = 0.5;//测量配置值－恒定流量
        /// <summary>
        /// Filters.One is the second member of Filters, so the stored default is 1.
        /// </summary>
        public const byte MeasureConfig_FilterS = (byte)Filters.One;  //测量配置值－滤光片
        /// <summary>
        /// The two port defaults differ, 11 and 10, in line with
        /// Information.Setting_ConnectNotSame, which asks for the two ports to be set separately.
        /// </summary>
        public const byte MeasureConfig_TempControlComIndex = 11;  //测量配置值－温控串口
        public const byte MeasureConfig_TempHumidityComIndex = 10;  //测量配置值－温湿度串口
        public const int MeasureConfig_XPreHeatTime = 30;        //　测量配置值－Ｘ光管预热时间
        public const int MeasureConfig_SaveBlankOneSpec = 0;    //3通道是否保存空白样1谱图（0不保存，1保存）
        public const int MeasureConfig_SaveBlankTwoSpec = 0;    //3通道是否保存空白样2谱图（0不保存，1保存）
        public const int MeasureConfig_SaveEnrichOneSpec = 0;    //3通道是否保存富集样1谱图（0不保存，1保存）
        public const int MeasureConfig_SaveEnrichTwoSpec = 0;    //3通道是否保存富集样2谱图（0不保存，1保存）
        public const int MeasureConfig_SaveIntensityCoefficient = 0;//3通道是否保存强度系数谱图（0不保存，1保存）
        
        //测量配置范围相关

        public const double MeasureConfigRange_FilterPaperHeatTemperatureMin = 0;
        /// <summary>
        /// These limits are the starting values of MeasureConfigRange, which overrides each one
        /// from its file when a matching key parses.
        /// </summary>
        public const double MeasureConfigRange_FilterPaperHeatTemperatureMax = 80;
        public const int MeasureConfigRange_XPreheatTimeMin = 1;
        public const int MeasureConfigRange_XPreheatTimeMax = 60;
        public const int MeasureConfigRange_EnrichmentTimeMin = 720;
        public const int MeasureConfigRange_EnrichmentTimeMax = 1380;
        public const double MeasureConfigRange_ConstantFlowMin = 1;
        public const double MeasureConfigRange_ConstantFlowMax = 20;
        public const double MeasureConfigRange_ProtectFlowMin = 0;
        public const double MeasureConfigRange_ProtectFlowMax = 20;
        public const double MeasureConfigRange_VolumeMin = 1;
        public const double MeasureConfigRange_VolumeMax = 27600;  

        //测量控制相关
        public const int MeasureControl_XRFPreHeatTime = 30;//x荧光预热时间
        public const int MeasureControl_DPPPreHeatFineGain = 8200; //ｘ粗蝓粗增益
        public const int MeasureControl_MeasureTime = 180;//测量控制时间
        
        //寻峰常量
        public const int PeakConfig_PosBefore = 2;
        /// <summary>
        /// Default peak-search parameters; the file path is in PeakConfig_ConfigFileName.
        /// </summary>
        public const int PeakConfig_PosAfter = 2;
        public const double PeakConfig_DifValue = 0.000005;
        public const double PeakConfig_MinValue = 0.000005;

        //ADDA配置相关
        public const double ADDAConfig_DA0Divisor = 2.5;
        public const double ADDAConfig_DA1Divisor = 2.5;
        /// <summary>
        /// DA2, the channel chosen by ADDAConfig_SetFlowDAIndx, is the only one with divisor 1.22.
        /// DA0 and DA1, the voltage and current DA indexes, use 2.5, and the rest use 2.
        /// </summary>
        public const double ADDAConfig_DA2Divisor = 1.22;
        public const double ADDAConfig_DA3Divisor = 2;
        public const double ADDAConfig_DA4Divisor = 2;
        public const double ADDAConfig_DA5Divisor = 2;
        public const double ADDAConfig_DA6Divisor = 2;
        public const double ADDAConfig_DA7Divisor = 2;
        public const byte ADDAConfig_SetFlowDAIndx = 2;//设置流量DA下标
        public const byte ADDAConfig_GetFlowADIndex = 6;//获取流量的AD下标
        public const byte ADDAConfig_VoltageDAIndex = 0;//电压DA下标  
        public const byte ADDAConfig_ElectriccurrentDAIndex = 1;//电流DA下标       
        /// <summary>
        /// The AD indexes differ from the DA ones: voltage is read on AD 5, current on AD 4 and
        /// flow on AD 6.
        /// </summary>
        public const byte ADDAConfig_VoltageADIndex = 5;//电压AD下标       
        public const byte ADDAConfig_ElectriccurrentADIndex = 4;//电流AD下标
        public const int ADDAConfig_StartTime = 20;//获取AD起始时间
        public const int ADDAConfig_AvgTimes = 2;//采样 的平均个数  
        public const double ADDAConfig_DAMaxValue = 4.096;//DA最大值

        //时间字符串格式化
        public const string TimeToStringFormat = "yyyy-MM-dd HH:mm:ss";


        //内容常量----------

        //EHM初始化相关---------------
        public const int EHMXInitConfig_TubVoltage = 35;  //高压电压
        public const int EHMXInitConfig_TubCurrent = 400;  //高压电流
        /// <summary>
        /// Start 0 to stop 2047 spans 2048 channels, and the default channel 553 lies inside that
        /// span.
        /// </summary>
        public const int EHMXInitConfig_Channel = 553;  //通道道址
        public const int EHMXInitConfig_StartChannel = 0;  //开始道址
        public const int EHMXInitConfig_StopChannel = 2047;  //终止道址
        public const int EHMXInitConfig_IfRestrictPeak = 0;  //是否限制道址内峰位（0不限制1限制）
        public const byte EHMXInitConfig_Line = 0;  //线系（0 K系线，1L系线，2M系线）
        public const int EHMXInitConfig_ChannelError = 1;  //元素误差
        public const string EHMXInitConfig_ElementText = "Mn";  //元素符号
        public const int EHMXInitConfig_FineGain = 8300;//DPP增益
        public const int EHMXInitConfig_InitTime = 60;  //初始化总时间

        //元素示波相关-----------
        public const string DemarcateElementConfig_ElementName = "Br";     //元素 （就是溴，编哪个元素都一样）
        public const byte DemarcateElementConfig_Line = 0;           //线系（0 K系线，1L系线，2M系线）
        /// <summary>
        /// The default window runs from channel 1000 to 1200, a width of 200.
        /// </summary>
        public const int DemarcateElementConfig_StartChannel = 1000;  //开始道址
        public const int DemarcateElementConfig_EndChannel = 1200;    //终止道址
        public const byte DemarcateElementConfig_IfRestrictPeak = 1;   //是否限制道址内峰位（0不限制1限制）

        //能量刻度相关
        public const int DemarcateEnergy_MeasureTime = 10;//测量时间

        //扫描相关
        public const int ScanConfig_TubVoltage = 35;     //高压电压
        /// <summary>
        /// Scanning uses the same default voltage as EHMX initialization, 35, but a current of 600
        /// instead of 400.
        /// </summary>
        public const int ScanConfig_TubCurrent = 600;     //高压电流
        public const int ScanConfig_ScanTime = 1800;     //扫描时间

        //谱文件扩展名
        public const string SpecFileExtend = ".spe";   

        //公共数组
        public static byte[] CommonAddress_TTLGroup0X0 = new byte[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
        /// <summary>
        /// These arrays are static and not readonly, so every caller shares one instance of each;
        /// writing an element changes it for all users.
        /// </summary>
        public static byte[] CommonAddress_TTLGroup0X1 = new byte[8] { 0, 0, 0, 0, 0, 0, 0, 1 };
        public static byte[] CommonAddress_TTLGroup0X2 = new byte[8] { 0, 0, 0, 0, 0, 0, 1, 0 };
        public static byte[] CommonAddress_TTLGroup0X3 = new byte[8] { 0, 0, 0, 0, 0, 0, 1, 1 };
        public static byte[] CommonAddress_TTLGroup0X4 = new byte[8] { 0, 0, 0, 0, 0, 1, 0, 0 };
        public static byte[] CommonAddress_TTLGroup0X5 = new byte[8] { 0, 0, 0, 0, 0, 1, 0, 1 };
        public static byte[] CommonAddress_TTLGroup0X6 = new byte[8] { 0, 0, 0, 0, 0, 1, 1, 0 };
        public static byte[] CommonAddress_TTLGroup0X7 = new byte[8] { 0, 0, 0, 0, 0, 1, 1, 1 };
        public static byte[] CommonAddress_TTLGroup0X8 = new byte[8] { 0, 0, 0, 0, 1, 0, 0, 0 };
        public static byte[] CommonAddress_TTLGroup0X9 = new byte[8] { 0, 0, 0, 0, 1, 0, 0, 1 };
        public static byte[] CommonAddress_TTLGroup0XA = new byte[8] { 0, 0, 0, 0, 1, 0, 1, 0 };
        public static byte[] CommonAddress_TTLBegin = new byte[8] { 0, 0, 0, 0, 1, 1, 0, 0 };
        public static byte[] CommonAddress_TTLEnd = new byte[8] { 0, 0, 0, 0, 1, 1, 0, 0 };
        public static byte[] CommonAddress_TTLGroup0DX = new byte[8] { 1, 1, 0, 1, 3, 3, 3, 3 };
        public static byte[] CommonAddress_TTLGroup0EX = new byte[8] { 1, 1, 1, 0, 3, 3, 3, 3 };
         
        //配置文件路径
        public static string TTLConfig_ConfigFileName = AppDomain.CurrentDomain.BaseDirectory + "Config\\TTLConfig.ini";
        /// <summary>
        /// Path fields are static rather than const because BaseDirectory is only known at run
        /// time; they are computed when the class is first used.
        /// </summary>
        public static string MotorConfig_ConfigFileName = AppDomain.CurrentDomain.BaseDirectory + "Config\\MotorConfig.xml";
        public static string MeasureConfig_ConfigFileName = AppDomain.CurrentDomain.BaseDirectory + "Config\\MeasureConfig.ini";
        public static string MeasureConfigRange_ConfigFileName = AppDomain.CurrentDomain.BaseDirectory + "Config\\MeasureConfigRange.ini";
        public static string PeakConfig_ConfigFileName = AppDomain.CurrentDomain.BaseDirectory + "Config\\PeakConfig.ini";
        public static string ADDAConfig_ConfigFileName = AppDomain.CurrentDomain.BaseDirectory + "Config\\ADDAConfig.ini";
        public static string DP5ConfigFileName = AppDomain.CurrentDomain.BaseDirectory + "Config\\dp5.cfg";
        /// <summary>
        /// These directories end with a backslash so a name can be appended directly, as
        /// GetMeasureDataFileName does.
        /// </summary>
        public static string MeasureSpecsDirectory = AppDomain.CurrentDomain.BaseDirectory + "MeasureSpectrums\\";
        public static string MeasureDataBaseDirectory = AppDomain.CurrentDomain.BaseDirectory + "MeasureDatas\\";
        public static string LogInfo_LogFileName = AppDomain.CurrentDomain.BaseDirectory + "LogInfo.txt";
        public static string EHMXInitConfig_ConfigFileName = AppDomain.CurrentDomain.BaseDirectory + "Config\\EHMXInitConfig.ini";
        public static string DemarcateElementConfig_ConfigFileName = AppDomain.CurrentDomain.BaseDirectory + "Config\\DemarcateElementConfig.ini";
        public static string DemarcateEnergy_ConfigFileName = AppDomain.CurrentDomain.BaseDirectory + "Config\\DemarcateEnergy.xml";
       public static string PureSpectrum_ConfigFileName = AppDomain.CurrentDomain.BaseDirectory + "Config\\PureSpectrum.xml";
       public static string PureSpectrum_SpecPath = AppDomain.CurrentDomain.BaseDirectory + "Config\\PureSpectrum\\";
        public static string CalculateControl_ConfigFileName = AppDomain.CurrentDomain.BaseDirectory + "Config\\CalculateMethods.xml";
        public static string IntensityControl_ConfigFileName = AppDomain.CurrentDomain.BaseDirectory + "Config/IntensityControl.xml";
        public static string ScanConfig_ConfigFileName = AppDomain.CurrentDomain.BaseDirectory + "Config\\ScanConfig.ini";
        /// <summary>
        /// Unlike the directories above, this path has no trailing separator, so a file name needs
        /// one added first.
        /// </summary>
        public static string ScanConfig_SaveSpecPath = AppDomain.CurrentDomain.BaseDirectory + "Data";
        public static string Condition_FileName = AppDomain.CurrentDomain.BaseDirectory + "Config\\Condition.xml";
        public static string StandardSapmleInfo_FileName = AppDomain.CurrentDomain.BaseDirectory + "Config\\StandardSapmleInfo.xml";
        
        /// <summary>
        /// Joined with StandardSampleInfo_SpecName, this gives Config\StandardSampleSpec.spe under
        /// the base directory.
        /// </summary>
        public static string StandardSampleInfo_SpecPath = AppDomain.CurrentDomain.BaseDirectory + "Config\\";
        public static string StandardSampleInfo_SpecName = "StandardSampleSpec.spe";

        //得到某日测量数据文件路径
        public static string GetMeasureDataFileName(DateTime dt)
        {
            // Gives one file per day inside a folder per year, as
            // BaseDirectory\MeasureDatas\<yyyy>\<yyyyMMdd>.txt, with both parts taken from the
            // same DateTime.
            return MeasureDataBaseDirectory + TimeToYString(dt) + "\\" + TimeToYMDString(dt) + ".txt";
        }
        //日期转字符串－－年
        public static string TimeToYString(DateTime dt)
        {
            // Four-digit year only, used as the folder name in GetMeasureDataFileName.
            return dt.ToString("yyyy");
        }
        //日期转字符串－－年月日
        public static string TimeToYMDString(DateTime dt)
        {
            // Year, month and day with no separators, so the names sort in date order as text.
            return dt.ToString("yyyyMMdd");
        }
        //日期转字符串－－年月日时分
        public static string TimeToYMDHMString(DateTime dt)
        {
            // Adds 24-hour hours and minutes; MM is month and mm is minute, so swapping their case
            // changes the result.
            return dt.ToString("yyyyMMddHHmm");
        }
        //格式化数字
        public static string GetNumToStringFormat(int afterPoint)
        {
            // Builds a standard fixed-point format: 2 gives "f2", so 3.14159.ToString("f2") yields
            // 3.14, using the culture's decimal separator.
            return "f" + afterPoint.ToString();
        }
    }
}
