/*
 * Holds the lower and upper limits for the measurement settings: filter-paper heating temperature,
 * X-ray preheat time, enrichment time, constant flow, protect flow and volume. Each limit starts
 * from its GlobalDefine default and is replaced by a value read from
 * MeasureConfigRange_ConfigFileName when the single instance is built. MConfigR creates that
 * instance lazily, and the limits are exposed through getters only.
 */
using CommonTool;
using System;

namespace DataModel
{
    public class MeasureConfigRange : ConfigBase
    {
        /// <summary>
        /// A default stays in force for any key that is missing from the file or whose value fails
        /// to parse.
        /// </summary>
        private double _FilterPaperHeatTemperatureMin = GlobalDefine.MeasureConfigRange_FilterPaperHeatTemperatureMin, _FilterPaperHeatTemperatureMax = GlobalDefine.MeasureConfigRange_FilterPaperHeatTemperatureMax;
        public double FilterPaperHeatTemperatureMin
        {
            get { return _FilterPaperHeatTemperatureMin; }
        }
        public double FilterPaperHeatTemperatureMax
        {
            get { return _FilterPaperHeatTemperatureMax; }
        }

        private int _XPreheatTimeMin = GlobalDefine.MeasureConfigRange_XPreheatTimeMin, _XPreheatTimeMax = GlobalDefine.MeasureConfigRange_XPreheatTimeMax;
        public int XPreheatTimeMin
        {
            get { return _XPreheatTimeMin; }
        }
        public int XPreheatTimeMax
        {
            get { return _XPreheatTimeMax; }
        }

        private int _EnrichmentTimeMin = GlobalDefine.MeasureConfigRange_EnrichmentTimeMin, _EnrichmentTimeMax = GlobalDefine.MeasureConfigRange_EnrichmentTimeMax;
        public int EnrichmentTimeMin
        {
            get { return _EnrichmentTimeMin; }
        }
        public int EnrichmentTimeMax
        {
            get { return _EnrichmentTimeMax; }
        }

        private double _ConstantFlowMin = GlobalDefine.MeasureConfigRange_ConstantFlowMin, _ConstantFlowMax = GlobalDefine.MeasureConfigRange_ConstantFlowMax;
        public double ConstantFlowMin
        {
            get { return _ConstantFlowMin; }
        }
        public double ConstantFlowMax
        {
            get { return _ConstantFlowMax; }
        }

        private double _ProtectFlowMin = GlobalDefine.MeasureConfigRange_ProtectFlowMin, _ProtectFlowMax = GlobalDefine.MeasureConfigRange_ProtectFlowMax;
        public double ProtectFlowMin
        {
            get { return _ProtectFlowMin; }
        }
        public double ProtectFlowMax
        {
            get { return _ProtectFlowMax; }
        }

        private double _VolumeMin = GlobalDefine.MeasureConfigRange_VolumeMin, _VolumeMax = GlobalDefine.MeasureConfigRange_VolumeMax;
        public double VolumeMin
        {
            get { return _VolumeMin; }
        }
        public double VolumeMax
        {
            get { return _VolumeMax; }
        }

        /// <summary>
        /// Private, so MConfigR is the only way to get an instance; LoadConfig runs inside the
        /// constructor, so the limits are settled once MConfigR returns.
        /// </summary>
        private MeasureConfigRange()
        {
            this.ConfigFileName = GlobalDefine.MeasureConfigRange_ConfigFileName;
            this.LoadConfig();
        }
        private static MeasureConfigRange _MConfigR = null;
        public static MeasureConfigRange MConfigR
        {
            get
            {
                // The first access builds and loads the instance, and later accesses return the
                // same one.
                if (_MConfigR == null)
                    _MConfigR = new MeasureConfigRange();
                return _MConfigR;
            }
        }

        protected override void LoadConfig()
        {
            base.LoadConfig();
            double tem;
            foreach (string key in this.Config.Keys)
            {
                tem = 0;
                // Values are parsed as double using the current culture's number format. Keys are
                // matched ignoring letter case, and unknown keys are skipped.
                if (double.TryParse(Config[key], out tem))
                {
                    switch (key.ToLower())
                    {
                        case "filterpaperheattemperaturemin": _FilterPaperHeatTemperatureMin = tem; break;
                        case "filterpaperheattemperaturemax": _FilterPaperHeatTemperatureMax = tem; break;
                        // The cast truncates integer limits, so 30.9 becomes 30 and -0.5 becomes
                        // 0.
                        case "xpreheattimemin": _XPreheatTimeMin = (int)tem; break;
                        case "xpreheattimemax": _XPreheatTimeMax = (int)tem; break;
                        case "enrichmenttimemin": _EnrichmentTimeMin = (int)tem; break;
                        case "enrichmenttimemax": _EnrichmentTimeMax = (int)tem; break;
                        case "constantflowmin": _ConstantFlowMin = tem; break;
                        case "constantflowmax": _ConstantFlowMax = tem; break;
                        case "protectflowmin": _ProtectFlowMin = tem; break;
                        case "protectflowmax": _ProtectFlowMax = tem; break;
                        case "volumemin": _VolumeMin = tem; break;
                        case "volumemax": _VolumeMax = tem; break;
                    }
                }
            }
            // The raw key table is dropped once its values have been copied into the fields.
            Config = null;
        }
    }
}
