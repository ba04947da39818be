namespace DataModel
{
    /// <summary>
    /// Order sets the underlying values; code storing or comparing these as integers depends on it.
    /// </summary>
    public enum DeviceStatus
    {
        Idle,//空闲状态
        PrapareMeasure,//做测量的准备
        Enrichment,//富集
        PreHeat,//预热
        EnergyDemarcate,//能量刻度
        Scaning,//扫描状态
        MeasureStandard,//测量标样
        MeasureBlankOne,//测量空白样1
        MeasureBlankTwo,//测量空白样2
        MeasureSampleOne,//测量富集样1
        MeasureSampleTwo,//测量富集样2
        Error//异常状态
    }
}
