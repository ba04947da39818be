using System.Collections.Generic;
using ValmeTec.Finance.MT.DataModel;
using Xunit;

namespace ValmeTec.Tests
{
    public class MoversDataTests
    {
        static StockData Stock(string sym, double lp, double? v = 100)
        {
            return new StockData { Sym = sym, Cmp = sym + " Ltd", Lp = lp, Ch = 1.5, Chp = 0.8, E1 = "NSE", E2 = "BSE", St = "A", V = v, Typ = "EQ" };
        }

        static MoversData Movers(params StockData[] gainers)
        {
            return new MoversData { X = "NIFTY", G = new List<StockData>(gainers), L = new List<StockData> { Stock("TATA", 90) }, A = new List<StockData> { Stock("ITC", 400) } };
        }

        [Fact]
        public void StocksCompareByValue()
        {
            Assert.True(Stock("INFY", 1500) == Stock("INFY", 1500));
            Assert.True(Stock("INFY", 1500) != Stock("INFY", 1501));
            // V is nullable: null and 100 differ, while two nulls are equal.
            Assert.True(Stock("INFY", 1500, null) != Stock("INFY", 1500));
            Assert.True(Stock("INFY", 1500, null) == Stock("INFY", 1500, null));
            // Comparing with null gives false rather than throwing.
            Assert.False(Stock("INFY", 1500) == null);
        }

        [Fact]
        public void MoversCompareByValueOfTheirLists()
        {
            Assert.True(Movers(Stock("INFY", 1500), Stock("WIPRO", 400)) == Movers(Stock("INFY", 1500), Stock("WIPRO", 400)));
            // Lists compare item by item in order, so the same stocks reversed are unequal.
            Assert.True(Movers(Stock("INFY", 1500), Stock("WIPRO", 400)) != Movers(Stock("WIPRO", 400), Stock("INFY", 1500)));
            Assert.True(Movers(Stock("INFY", 1500)) != Movers(Stock("INFY", 1500), Stock("WIPRO", 400)));
            Assert.True(Movers() != Movers());
            Assert.False(Movers(Stock("INFY", 1500)) == null);
        }
    }
}
