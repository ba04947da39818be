/*
 * Non-nullable flat row mirroring ST_MAIN_STOCK columns plus a STATIONARY_NAME; unset numbers read
 * 0 and DATE reads DateTime.MinValue.
 */
namespace DATAMODEL.CUSTOM_MODEL
{
    using System;

    public class StationaryCM
    {
        public int ID { get; set; }
        /// <summary>
        /// Filling from ST_MAIN_STOCK's nullable columns needs .Value or ?? per field, because int?
        /// and long? don't convert implicitly to int and Int64.
        /// </summary>
        public int ST_MAIN_STOCK_ID { get; set; }
        public int ST_TYPE_ID { get; set; }
        public string STATIONARY_NAME { get; set; }
        public DateTime DATE { get; set; }
        public Int64 START_M_SERIAL { get; set; }
        public Int64 CURRENT_START_SR { get; set; }
        public Int64 END_M_SERIAL { get; set; }
        public Int64 CURRENT_STOCK { get; set; }
    }
}
