namespace DataModel
{
    /// <summary>
    /// 描述：数据记录定义
    /// </summary>
    public class SampleRecordInfo
    {
        /// <summary>
        /// 样品名
        /// </summary>
        public string SampleName = "";
        /// <summary>
        /// 元素名
        /// </summary>
        public string ElementName = "";
        /// <summary>
        /// X射线强度
        /// </summary>
        public double Intensity = 0;
        /// <summary>
        /// 元素含量
        /// </summary>
        public double Content = 0;
        /// <summary>
        /// 此元素是否可用
        /// </summary>
        public bool Enabled = false;
    }
}
