/*
 * Non-nullable flat row with ST_ISSUE_STOCK's serial fields plus a route id, route name and
 * stationary name; unset fields read 0, null or DateTime.MinValue.
 */
namespace DATAMODEL.CUSTOM_MODEL
{
    using System;

    public class StationaryIssueCM
    {
        public int ID { get; set; }
        public int ST_ISSUE_STOCK_ID { get; set; }
        public int ST_TYPE_ID { get; set; }
        public int RUOTE_ID { get; set; }
        public string ROUTE_NAME { get; set; }
        public string STATIONARY_NAME { get; set; }
        public DateTime DATE { get; set; }
        public Int64 START_ISSUE_SERIAL { get; set; }
        public Int64 END_ISSUE_SERIAL { get; set; }
        public Int64 Current_Sr { get; set; }
        /// <summary>
        /// STATUS is Int64 while ST_ISSUE_STOCK.STATUS is int?, so an int value widens implicitly
        /// once the null case is handled.
        /// </summary>
        public Int64 STATUS { get; set; }
    }
}
