using System.Xml.Serialization;
using System.IO;

namespace DataModel
{
    /// <summary>
    /// 描述：元素信息类
    /// </summary>
    public class ElementInfo
    {
        /// <summary>
        /// 元素信息
        /// </summary>
        public string Caption;
        /// <summary>
        /// 纯标样谱线数组
        /// </summary>
        [XmlIgnore]
        public double[] SpectrumData=null;
        /// <summary>
        /// 纯标样谱线长度
        /// </summary>
        public int SpectrumDataLen;
        /// <summary>
        /// 元素原子序数
        /// </summary>
        public int AtomicNumber;
        /// <summary>
        /// 分析线
        /// </summary>
        public int AnalyteLine;
        /// <summary>
        /// 基线范围起始通道
        /// </summary>
        public int BaseLow;
        /// <summary>
        /// 基线范围终止通道
        /// </summary>
        public int BaseHigh;
        /// <summary>
        /// 峰值范围起始通道
        /// </summary>
        public int PeakLow;
        /// <summary>
        /// 峰值范围终止通道
        /// </summary>
        public int PeakHigh;
        /// <summary>
        /// 峰值基本比
        /// </summary>
        public bool IsPeakDivBase;
        /// <summary>
        /// 强度计算模式
        /// </summary>
        public int IntentsityMod;
        /// <summary>
        /// 影响元素，多个元素以逗号“,”分割
        /// </summary>
        public string InfluenceElements;
        /// <summary>
        /// 影响元素系数
        /// </summary>
        public double[] InfluenceCoefficientList;
        /// <summary>
        /// 保存的影响系数的个数
        /// </summary>
        public int InflueceCoefficientNumber;
        /// <summary>
        /// 手动选择的相关元素列表,如果此值是空或者为null，则从其它的元素中自动搜寻
        /// </summary>
        public string ReferenceElements;
        /// <summary>
        /// 手动选择的左右相邻元素，如果此值为空或者null,则从其元素中自动搜索
        /// </summary>
        public string ReferenceElementsLR;
        /// <summary>
        /// 测量条件
        /// </summary>
        public int ConditionCode;
        /// <summary>
        /// 计算模式
        /// </summary>
        public int CalculationMod;
        /// <summary>
        /// 计算曲线代号
        /// </summary>
        public int ElementMod;
        /// <summary>
        /// 强度
        /// </summary>
        public double Intensity;
        /// <summary>
        /// 含量
        /// </summary>
        public double Content;
        /// <summary>
        /// 是否在列表中显示
        /// </summary>
        public bool IsDisplay=true;

        /// <summary>
        /// 加载纯标样的谱线
        /// </summary>
        /// <param name="pureSpecName"></param>
        public void LoadPureSpec(string pureSpecName)
        {
            Spectrum sp = new Spectrum();
            bool open = false;
            // A missing file or a failed open leaves SpectrumData unchanged, including any earlier
            // load.
            if (File.Exists(pureSpecName))
            {
                open = sp.Open(pureSpecName);
            }
            if (open && sp.Data != null && sp.Data.Length > 0)
            {
                SpectrumData = new double[sp.Data.Length];
                SpectrumDataLen = sp.Data.Length;
                for (int j = 0; j < sp.Data.Length; j++)
                {
                    // Counts are normalised to per-time rates when a measure time is recorded; 500
                    // counts over 100 give 5. A zero time keeps raw counts.
                    if (sp.ConditionInfoV.MeasureTime != 0)
                    {
                        SpectrumData[j] = (double)sp.Data[j] / sp.ConditionInfoV.MeasureTime;
                    }
                    else
                    {
                        SpectrumData[j] = (double)sp.Data[j];
                    }
                }
            }
        }
    }
}
