namespace DataModel.Command
{
    /// <summary>
    /// 描述：自定义命令代码
    /// </summary>
    public class CommandCode
    {
        /// <summary>
        /// 连接命令
        /// </summary>
        public const int CmdConnect = 0x00;
        /// <summary>
        /// 断开连接命令
        /// </summary>
        public const int CmdDisConnect = 0x01;
        /// <summary>
        /// 复位命令
        /// </summary>
        public const int CmdResetDevice = 0x02;
        /// <summary>
        /// 开始测量命令
        /// </summary>
        public const int CmdStartMeasure = 0x03;
        /// <summary>
        /// 停止测量命令
        /// </summary>
        public const int CmdStopMeasure = 0x04;
        /// <summary>
        /// 测量数据传输请求命令
        /// </summary>
        public const int CmdMeasureTransData = 0x05;
        /// <summary>
        /// 测量参数设置命令
        /// </summary>
        public const int CmdMeasureConfig = 0x06;
        /// <summary>
        /// 标定命令
        /// </summary>
        public const int CmdDemarcate = 0x07;
        /// <summary>
        /// 标定过程命令
        /// </summary>
        public const int CmdDemarcateProcess = 0x08;
        /// <summary>
        /// 设备状态命令
        /// </summary>
        public const int CmdDeviceStatus = 0x09;
        /// <summary>
        /// 设备配置命令
        /// </summary>
        public const int CmdDeviceConfig = 0x0a;
        /// <summary>
        /// 扫描命令
        /// </summary>
        public const int CmdScan = 0x0b;
        /// <summary>
        /// 扫描数据命令
        /// </summary>
        public const int CmdScanData = 0x0c;
        /// <summary>
        /// 扫描参数命令
        /// </summary>
        public const int CmdScanConfig = 0x0d;
        /// <summary>
        /// 停止扫描命令
        /// </summary>
        public const int CmdStopScan = 0x0e;
        /// <summary>
        /// DDS设置命令
        /// </summary>
        public const int CmdDDSSet = 0x0f;
        /// <summary>
        /// 电流源控制命令
        /// </summary>
        public const int CmdLDControl = 0x10;
        /// <summary>
        /// 打开电流源命令
        /// </summary>
        public const int CmdLDControlOpenLD = 0x11;
        /// <summary>
        /// 关闭电流源命令
        /// </summary>
        public const int CmdLDControlCloseLD = 0x12;
        /// <summary>
        /// 电源TEC命令
        /// </summary>
        public const int CmdLDControlOpenTec = 0x13;
        /// <summary>
        /// 关闭电源TEC命令
        /// </summary>
        public const int CmdLDControlCloseTec = 0x14;
        /// <summary>
        /// 电流源状态命令
        /// </summary>
        public const int CmdLDControlLDStatus = 0x15;
        /// <summary>
        /// 更新电流源偏置命令
        /// </summary>
        public const int CmdLDControlUpdateBias = 0x16;
        /// <summary>
        /// 设置电流源TEC温度命令
        /// </summary>
        public const int CmdLDControlSetLDTemperature = 0x17;
        /// <summary>
        /// 设置电流源偏置电压命令
        /// </summary>
        public const int CmdLDControlSetBiasValue = 0x18;
        /// <summary>
        /// 激光保护命令
        /// </summary>
        public const int CmdProtectLD = 0x19;
        /// <summary>
        /// AD采样命令
        /// </summary>
        public const int CmdADSample = 0x1a;
        /// <summary>
        /// 激光器串口采样命令
        /// </summary>
        public const int CmdLDSample = 0x1b;
        /// <summary>
        /// 获取锁定信息
        /// </summary>
        public const int CmdLockInfo = 0x1c;
        /// <summary>
        /// 获取锁定是否完成信息
        /// </summary>
        public const int CmdLockStatus = 0x1d;
        /// <summary>
        /// 无法识别的命令
        /// </summary>
        public const int CmdInvalidCmd = 0x1e;
        /// <summary>
        /// 无数据应答
        /// </summary>
        public const int CmdNoDataAck = 0x1f;
        /// <summary>
        /// 强度修正
        /// </summary>
        public const int CmdGetDegree = 0x20;
        /// <summary>
        /// 强度修正进程
        /// </summary>
        public const int CmdGetDegreeProcess = 0x21;
        /// <summary>
        /// 高斯拟合扫描
        /// </summary>
        public const int CmdGaussFitSave = 0x22;
    }
}
