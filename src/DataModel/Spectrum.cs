/*
 * Holds one measured spectrum as per-channel counts: DataBak keeps the raw counts, and Data keeps
 * a smoothed copy that Smooth derives from them, together with the acquisition condition. Open
 * reads an XML file with a Condition element and a comma-separated Data element, fills DataBak and
 * smooths it. Save writes the same layout from DataBak, so smoothed values are never stored. The
 * peak methods work on Data: they find the highest channel, walk outward to the half-height
 * crossings, and take a centroid, a height or a width from that span. Matching rates another
 * spectrum by a correlation coefficient.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace DataModel
{
    public class Spectrum
    {
       
        /// <summary>
        /// 原始数据
        /// </summary>
        public int[] DataBak = null;
        /// <summary>
        /// 平滑后数据
        /// </summary>
        public int[] Data = null;

        /// <summary>
        /// Shared by all spectra; when nonzero, FitChannOfMaxValue divides each nonzero count by
        /// it.
        /// </summary>
        public static int time;
        /// <summary>
        /// Offset range searched by Matching and the margin skipped at both ends by difference; at
        /// its initial 0, only offset 0 is tried and every channel is used.
        /// </summary>
        int maxOffSet = 0;
        /// <summary>
        /// Number of smoothing passes, shared by every instance; 0 makes Data an unsmoothed copy of
        /// DataBak.
        /// </summary>
        public static int SmoothTimes = 3;
        public ConditionInfo ConditionInfoV = new ConditionInfo();
        public Spectrum() { }

        public Spectrum(ConditionInfo condition, int[] datas)
        {
            this.ConditionInfoV = condition;
            // DataBak gets its own copy while Data is the caller's array itself, so later writes
            // to the caller's array show up in Data until Smooth replaces it.
            this.DataBak = (int[])datas.Clone();
            this.Data = datas;
        }

        #region Property
        public double TubVoltage
        {
            get
            {
                return this.ConditionInfoV.TubVoltage;
            }
        }

        public double TubCurrent
        {
            get
            {
                return this.ConditionInfoV.TubCurrent;
            }
        }

        public byte Filter
        {
            get
            {
                return (byte)this.ConditionInfoV.FilterValue;
            }
        }

        public int MeasureTime
        {
            get
            {
                return this.ConditionInfoV.MeasureTime;
            }
        }

        public int ChannOfMaxValue
        {
            get
            {
                int maxChann = 0;
                // Keeps the first channel with the highest count, since only a strictly larger
                // value moves it; an empty Data gives 0.
                for (int i = 0; i < this.Data.Length; i++)
                {
                    if (this.Data[maxChann] < this.Data[i])
                    {
                        maxChann = i;
                    }
                }
                return maxChann;

            }
        }

        /// <summary>
        /// 在指定道址范围内查找最大值所在道址
        /// </summary>
        /// <param name="startchannel"></param>
        /// <param name="endchannel"></param>
        /// <returns></returns>
        public int ChannOfMaxValuewithbound(int startchannel,int endchannel)
        {
            // boundaries verification
            if (startchannel < 0)
                startchannel = 0;
            // Clamping only limits the range; when start ends up past end, the loop does not run
            // and start is returned.
            if (endchannel >= Data.Length)
                endchannel = Data.Length-1;

            int maxChann = startchannel;
            for (int i = startchannel; i < endchannel+1; i++)
            {
                if (this.Data[maxChann] < this.Data[i])
                {
                    maxChann = i;
                }
            }
            return maxChann;

        }

        #endregion

        public object Clone()
        {
            // A new ConditionInfo is filled with voltage, current, filter and measure time, so
            // ConditionName keeps its empty default in the clone.
            Spectrum spc = new Spectrum();
            spc.DataBak = new int[this.DataBak.Length];
            Array.Copy(this.DataBak, spc.DataBak, this.DataBak.Length);
            spc.Data = new int[this.Data.Length];
            Array.Copy(this.Data, spc.Data, this.Data.Length);
            spc.ConditionInfoV.TubCurrent = this.ConditionInfoV.TubCurrent;
            spc.ConditionInfoV.TubVoltage = this.ConditionInfoV.TubVoltage;
            spc.ConditionInfoV.FilterValue = this.ConditionInfoV.FilterValue;
            spc.ConditionInfoV.MeasureTime = this.ConditionInfoV.MeasureTime;
            return spc;

        }

        private void LoadCondition(XmlDocument xmlDoc)
        {
            // Expects a Spectrum root with a Condition child; a missing node throws, and Open's
            // outer catch turns that into false.
            XmlNode mainNode = xmlDoc.SelectSingleNode("Spectrum");
            XmlNode conditionNode = mainNode.SelectSingleNode("Condition");
            XmlNodeList conditionChilds = conditionNode.ChildNodes;
            
            foreach (XmlNode node in conditionChilds)
            {
                double val = 0;
                // Values parse with the current culture, the same culture SaveCondition writes
                // them with; elements that do not parse or have other names are ignored.
                bool ifConvert = double.TryParse(node.InnerText.ToString(), out val);
                if (ifConvert)
                {
                    switch (node.Name.ToLower())
                    {
                        case "tubvoltage":
                            this.ConditionInfoV.TubVoltage = val;
                            break;
                        case "tubcurrent":
                            this.ConditionInfoV.TubCurrent = val;
                            break;
                        case "filter":
                            this.ConditionInfoV.FilterValue = (Filters)((int)val);
                            break;
                        case "measuretime":
                            this.ConditionInfoV.MeasureTime = (int)val;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        public bool Open(string fileName)
        {
            bool ifSuc = false;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                try
                {
                    // A file that cannot be read or parsed returns false before any field changes.
                    xmlDoc.Load(fileName);
                }
                catch
                {
                    ifSuc = false;
                    return ifSuc;
                }
                // The condition is read before the data, so it may already be updated when a later
                // step fails and false is returned.
                this.LoadCondition(xmlDoc);
                XmlNode mainNode = xmlDoc.SelectSingleNode("Spectrum");
                XmlNode dataNode = mainNode.SelectSingleNode("Data");
                char[] splitChar = new char[] { ',' };
                // Empty entries are dropped, which absorbs the trailing comma that Save writes; a
                // Data element with no numbers returns false and leaves DataBak and Data as they
                // were.
                string[] strs = dataNode.InnerText.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
                if (strs != null && strs.Length > 0)
                {
                    this.DataBak = new int[strs.Length];
                    for (int i = 0; i < strs.Length; i++)
                    {
                        // A non-integer entry throws and is caught below, returning false with
                        // DataBak already replaced by a partly filled array.
                        this.DataBak[i] = Convert.ToInt32(strs[i]);
                    }
                    // Data is rebuilt from the new DataBak here, so both arrays are filled on
                    // success.
                    Smooth();
                    ifSuc = true;
                }
            }
            catch (Exception)
            {
                ifSuc = false;
                return ifSuc;
            }
            return ifSuc;
        }

        private void SaveCondition(XmlDocument xmlDoc)
        {
            // Must run after the Spectrum root is appended, since it looks the root up by name;
            // Filter is written as its byte number, which LoadCondition casts back.
            XmlNode mainNode = xmlDoc.SelectSingleNode("Spectrum");
            XmlElement conditionNode = xmlDoc.CreateElement("Condition");           
            XmlElement tubVNode = xmlDoc.CreateElement("TubVoltage");
            tubVNode.InnerText = this.ConditionInfoV.TubVoltage.ToString();
            conditionNode.AppendChild(tubVNode);
            XmlElement tubINode = xmlDoc.CreateElement("TubCurrent");
            tubINode.InnerText = this.ConditionInfoV.TubCurrent.ToString();
            conditionNode.AppendChild(tubINode);
            XmlElement filter = xmlDoc.CreateElement("Filter");
            filter.InnerText = ((byte)this.ConditionInfoV.FilterValue).ToString();
            conditionNode.AppendChild(filter);
            XmlElement measure = xmlDoc.CreateElement("MeasureTime");
            measure.InnerText = this.ConditionInfoV.MeasureTime.ToString();
            conditionNode.AppendChild(measure);
            mainNode.AppendChild(conditionNode);
        }

        public void Save(string fileName)
        {
            // A plain file name has no directory part and is saved in the current directory.
            if (Path.GetDirectoryName(fileName) != "" && !Directory.Exists(Path.GetDirectoryName(fileName)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            }
            XmlDocument xmldoc = new XmlDocument();
            XmlNode definition = xmldoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
            xmldoc.AppendChild(definition);
            XmlElement spectrumNode = xmldoc.CreateElement("Spectrum");
            xmldoc.AppendChild(spectrumNode);
            this.SaveCondition(xmldoc);
            StringBuilder sb = new StringBuilder();
            // Only the raw counts are written, each followed by a comma; a null or empty DataBak
            // gives an empty Data element.
            if (this.DataBak != null && this.DataBak.Length > 0)
            {
                for (int i = 0; i < this.DataBak.Length; i++)
                {
                    sb.Append(this.DataBak[i]);
                    sb.Append(",");
                }
            }
            XmlElement dataNode = xmldoc.CreateElement("Data");
            dataNode.InnerText = sb.ToString();
            spectrumNode.AppendChild(dataNode);
            try
            {
                xmldoc.Save(fileName);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Y>Ymax/2    least squares fitting of channel when Y is max
        /// </summary>
        public double FitChannOfMaxValue()
        {
            // Centroid of the peak between the half-height points: with Data 0,2,8,10,6,1 the peak
            // is channel 3 and half height 5, the crossings are channels 1 and 5, and the result
            // is 77 / 27 ≈ 2.85.
            double retChann = 0;

            int channAtPeak = ChannOfMaxValue; //find the max value channel
            int halfHeight = Data[channAtPeak] / 2;
            int halfChannR = channAtPeak;
            int halfChannL = channAtPeak;

            int i = 0;
            for (i = channAtPeak + 1; i < Data.Length; i++)
            {
                if (Data[i] <= halfHeight)
                {
                    halfChannR = i;
                    break;
                }
            }

            // The left walk stops before channel 0, so channel 0 is never taken as the left
            // crossing; on a side with no crossing, that edge stays at the peak channel.
            for (i = channAtPeak - 1; i > 0; i--)
            {
                if (Data[i] <= halfHeight)
                {
                    halfChannL = i;
                    break;
                }
            }
            double sum = 0, count = 0;
            for (i = halfChannL; i <= halfChannR; i++)
            {
                if (Data[i] != 0 && Spectrum.time != 0)
                {
                    sum += (Data[i] * 1.0 / Spectrum.time) * i;
                    count += (Data[i] * 1.0 / Spectrum.time);
                }
                else
                {
                    sum += Data[i] * i;
                    count += Data[i];
                }

            }

            // An all-zero span yields 0 rather than dividing by zero.
            if (count > 0)
            {
                retChann = sum * 1.0 / count;
            }
            else
            {
                retChann = 0;
            }

            return retChann;

        }

        /// <summary>
        /// 能谱峰拟合，求峰高与半高宽
        /// </summary>
        /// <param name="chann"></param>
        /// <param name="sysFwhm"></param>
        public void FitPeakGauss(int chann, int sysFwhm, ref double fwhm, ref double ph)
        {
            int tempMaxChann = chann;
            // The search window chann ± sysFwhm must lie inside Data; otherwise both outputs are
            // 0.
            if (chann - sysFwhm < 0 || chann + sysFwhm >= Data.Length)
            {
                fwhm = 0;
                ph = 0;
                return;
            }
            // get the maximum channel
            for (int i = chann - sysFwhm; i <= chann + sysFwhm; i++)
            {
                if (Data[tempMaxChann] < Data[i])
                {
                    tempMaxChann = i;
                }
            }

            // Integer division: a peak of 11 gives a half height of 5.
            int halfHeight = Data[tempMaxChann] / 2;

            // find half-height position to left and right
            int halfChannR = tempMaxChann;
            int halfChannL = tempMaxChann;
            int i1;
            for (i1 = tempMaxChann + 1; i1 < Data.Length; i1++)
            {
                if (Data[i1] <= halfHeight)
                {
                    halfChannR = i1;
                    break;
                }
            }
            for (i1 = tempMaxChann - 1; i1 > 0; i1--)
            {
                if (Data[i1] <= halfHeight)
                {
                    halfChannL = i1;
                    break;
                }
            }
            // get the center of half-height
            int iSum1 = 0;//总计数
            int iSum2 = 0; //总数量
            for (int i = halfChannL; i <= halfChannR; i++)
            {
                iSum1 += Data[i] * i;
                iSum2 += Data[i];
            }
            double fittingCenter = iSum1 * 1.0 / iSum2;
            // The peak height is the raw count at the highest channel of the window.
            ph = Data[tempMaxChann];

            // A flat step at either crossing would make an interpolation divisor zero, so the
            // width is reported as 0 instead.
            if (Data[halfChannL + 1] == Data[halfChannL] || Data[halfChannR] == Data[halfChannR - 1])
            {
                fwhm = 0;
            }
            else
            {
                // Each edge is found by linear interpolation at half the peak count. With Data
                // 0,2,8,10,6,1 and a peak of 10, the left edge is 1 + (5 − 2)/(8 − 2) = 1.5, the
                // right edge is 5 + (5 − 1)/(1 − 6) = 4.2, and the width is 2.7.
                double sr = halfChannL + (Data[tempMaxChann] / 2.0 - Data[halfChannL]) / (Data[halfChannL + 1] - Data[halfChannL]);
                double sl = halfChannR + (Data[tempMaxChann] / 2.0 - Data[halfChannR]) / (Data[halfChannR] - Data[halfChannR - 1]);
                fwhm = sl - sr;

            }

        }

        public void Smooth()
        {
            int k = 0;
            // Starting from DataBak each time means repeated calls give the same result instead of
            // smoothing further; DataBak must not be null.
            this.Data = (int[])DataBak.Clone();
            int times = SmoothTimes;
            while(times-->0)
            {
                if (this.Data != null && this.Data.Length > 0)
                {
                    // Each pass reads the counts of the pass before, not the channels it has just
                    // rewritten.
                    int[] last = (int[])this.Data.Clone();
                    //5 points smoothing
                    for (k = 3; k < this.Data.Length - 3; k++)
                    {
                        // Binomial 1-4-6-4-1 kernel divided by 16 with integer truncation, so
                        // neighbours 0, 0, 16, 0, 0 turn the centre into 6. Channels 0 to 2 and
                        // the last three keep their values.
                        this.Data[k] = (last[k - 2] + 4*last[k-1] +6*last[k] +4*last[k+1] + last[k+2] )/16;
                    }
                }
            }
        }

        public void Clear()
        {
            // Zeros both arrays in place, keeping their lengths; both must be non-null.
            Array.Clear(this.DataBak, 0, this.DataBak.Length);
            Array.Clear(this.Data, 0, this.Data.Length);
        }

        public double HalfHeightWidth()
        {
            int channAtPeak = this.ChannOfMaxValue; //the channel of max counts
            int halfChannL = channAtPeak;
            int halfChannR = channAtPeak;

            // The count is halved as an integer before becoming a double, so a peak of 11 gives 5.
            double halfHeight = this.Data[channAtPeak] / 2;

            // Unlike the fit methods, these walks start at the peak itself and need a count
            // strictly below half. With Data 0,2,8,10,6,1 they stop at channels 5 and 1, giving a
            // width of 4 channels; a side with no crossing stays at the peak.
            for (int i = channAtPeak; i < Data.Length; i++)
            {
                if (Data[i] < halfHeight)
                {
                    halfChannR = i;
                    break;
                }
            }

            for (int i = channAtPeak; i > 0; i--)
            {
                if (Data[i] < halfHeight)
                {
                    halfChannL = i;
                    break;
                }
            }
            return halfChannR - halfChannL;
        }

        /// <summary>
        /// 与给定谱数据的最大相关匹配度
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public double Matching(int[] data)
        {
            // The best correlation over offsets from −maxOffSet to maxOffSet is kept, with the
            // first offset seeding the maximum; with maxOffSet at 0, only offset 0 is tried.
            double maxMatch = difference(data, -maxOffSet);

            for (int offset = -maxOffSet + 1; offset <= maxOffSet; offset++)
            {
                double thisDiff = difference(data, offset);
                if (thisDiff > maxMatch)
                {
                    maxMatch = thisDiff;
                }
            }

            return maxMatch;
        }

        /// <summary>
        /// 指定偏移下的相关系数
        /// </summary>
        /// <param name="data"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        private double difference(int[] data, int offset)
        {
            double sa = 0, va = 0, vb = 0;
            double sb = 0;
            double sc = 0;
            double tempMean1 = 0, tempMean2 = 0;

            // Channels maxOffSet to Length − maxOffSet − 1 of Data are paired with data shifted by
            // offset, so data must be at least as long as Data.
            for (int i = maxOffSet; i < Data.Length - maxOffSet; i++)
            {
                tempMean1 += data[i + offset];
                tempMean2 += Data[i];
            }

            sb = tempMean1 / (Data.Length - maxOffSet - maxOffSet);
            sc = tempMean2 / (Data.Length - maxOffSet - maxOffSet);


            for (int i = maxOffSet; i < Data.Length - maxOffSet; i++)
            {
                sa += (data[i + offset] - sb) * (Data[i] - sc);
                va += (data[i + offset] - sb) * (data[i + offset] - sb);
                vb += (Data[i] - sc) * (Data[i] - sc);
            }



            // Pearson correlation of the two series, from −1 to 1; if either series is constant
            // over the span, the result is NaN.
            return (sa) / (Math.Sqrt(vb) * Math.Sqrt(va));
        }


    }

    /// <summary>
    /// Pairs x and y arrays exactly as given, without copying them.
    /// </summary>
    public class SpecData
    {


        private double[] xValues;
        public double[] XValues
        {
            get { return xValues; }
            set { xValues = value; }
        }

        private double[] yValues;
        public double[] YValues
        {
            get { return yValues; }
            set { yValues = value; }
        }

        public SpecData() { }


        public SpecData(double[] xValues, double[] yValues)
        {
            XValues = xValues;
            YValues = yValues;
        }

        public SpecData Copy()
        {
            // Both arrays are duplicated, so they must be non-null, and the copy shares no storage
            // with this instance.
            SpecData data = new SpecData();
            data.XValues = new double[this.XValues.Length];
            data.YValues = new double[this.YValues.Length];
            this.XValues.CopyTo(data.XValues, 0);
            this.YValues.CopyTo(data.YValues, 0);
            return data;
        }
    }
}
