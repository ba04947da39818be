/*
 * Plain data classes for market and fund lists, where MoversData and StockData add value-based ==
 * and != operators. MoversData compares its string X, then each of its three StockData lists
 * through CheckStockList, which applies the StockData operator element by element. The fund
 * classes form an inheritance chain, TodayFundPicks from FundPicksData.FundPick and MFListData
 * from TodayFundPicks.Funds, so each subclass also carries its base's properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValmeTec.Finance.MT.DataModel
{
    public class MoversData
    {
        public  string X { get; set; }
        public  List<StockData> G { get; set; }
        public  List<StockData> L { get; set; }
        public  List<StockData> A { get; set; }
        /// <summary>
        /// The reference check comes first, so two nulls or the same instance are equal; casting to
        /// object keeps the null tests from calling this operator again.
        /// </summary>
        public static bool operator ==(MoversData a, MoversData b)
        {

            if (Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }
            return a.X == b.X && CheckStockList(a.A, b.A) && CheckStockList(a.G, b.G) && CheckStockList(a.L, b.L);
        }

        public static bool operator !=(MoversData a, MoversData b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Equals and GetHashCode keep object's reference identity, so Equals, Dictionary keys and
        /// List.Contains don't use the field comparison that == does.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Lists match only when both are non-null, non-empty, of equal length and equal at every
        /// index under StockData ==. Two empty lists therefore compare unequal, and order counts:
        /// [a, b] against [b, a] returns false.
        /// </summary>
        private static bool CheckStockList(List<StockData> list1, List<StockData> list2)
        {
            if (list1 == null || list2 == null || list1.Count == 0 || list2.Count == 0 || list1.Count != list2.Count)
            { return false; }

            for (int i = 0; i < list1.Count; i++)
            {
                if (list1[i] != list2[i])
                {
                    return false;
                }
            }

            return true;
        }
    }
    public class StockData
    {
        public string Sym { get; set; }
        public string Cmp { get; set; }
        public double Lp { get; set; }
        public double Ch { get; set; }
        public double Chp { get; set; }
        public string E1 { get; set; }
        public string E2 { get; set; }
        public string St { get; set; }
        public double? V { get; set; }
        public string Typ { get; set; }

        /// <summary>
        /// All ten properties must match: strings compare by value, V counts as equal when both are
        /// null, and a NaN in any double makes the pair unequal.
        /// </summary>
        public static bool operator ==(StockData a, StockData b)
        {

            if (Object.ReferenceEquals(a, b))
            {
                return true;
            }           
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }
         return a.Ch == b.Ch && a.Chp == b.Chp && a.Cmp == b.Cmp && a.E1 == b.E1 && a.E2 == b.E2 &&
                a.Lp == b.Lp && a.St == b.St && a.Sym == b.Sym &&
                a.V == b.V && a.Typ == b.Typ;
        }

        public static bool operator !=(StockData a, StockData b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
    public class StaticExchange
    {
        public string K { get; set; }
        public string V { get; set; }
    }   

    public class FundPicksData
    {
        public string Cat { get; set; }
        public List<FundPick> Fl { get; set; }

        public class FundPick
        {
            public string Nm { get; set; }
            public string Desc { get; set; }
            public string SId { get; set; }
            public bool Ispr { get; set; }
            public bool IsS { get; set; }
        }
    }
    /// <summary>
    /// Adds its own Cat and Fnds list to the inherited FundPick properties, so one object holds a
    /// pick's details together with its Funds.
    /// </summary>
    public class TodayFundPicks : FundPicksData.FundPick
    {
        public string Cat { get; set; }
        public List<Funds> Fnds { get; set; }

        public class Funds
        {
            public string Fn { get; set; }
            public double Msrt { get; set; }
            public double Ret { get; set; }

        }
    }

    /// <summary>
    /// Inherits Fn, Msrt and Ret from Funds; its Cat is separate from the one on TodayFundPicks,
    /// because Funds is only nested in that class, not derived from it.
    /// </summary>
    public class MFListData : TodayFundPicks.Funds
    {
        public string Tkr { get; set; }
        public string Scid { get; set; }
        public string Cat { get; set; }
        public double Expr { get; set; }
        public double Tast { get; set; }
    }


}
