using System.Collections;
using System.Linq;
using CalcLibrary.WellDesign;
using Xunit;

namespace CalcLibrary.Tests
{
    public class WellDesignTests
    {
        [Fact]
        public void FillIntervalsInTheOrderAWDAddsThem()
        {
            var wc = new WellConstruction();
            wc.AddRiser(0, 30, 533.4, 495.3, null);
            // 17 1/2" hole to 510, 13 3/8" casing to 500 cemented to the bottom of the hole
            wc.AddRun(0, 510, 444.5, null);
            wc.AddCement(0, 510, null);
            wc.AddRun(0, 500, 339.7, null);
            wc.AddCasingSection(0, 500, 339.7, 313.6, null);
            // 12 1/4" bit through the casing and on to 1500, then a cement plug 1400-1500
            wc.AddRun(0, 500, 311.1, null);
            wc.AddRun(500, 1500, 311.1, null);
            wc.AddCement(1400, 1500, null);
            wc.FillIntervals();
            // casing inside the riser wins; the cemented rat hole is drilled out; the plug closes the bottom
            var got = wc.Intervals.Cast<WCDetail>().Select(d => string.Format("{0}-{1} {2} {3}", d.Top, d.Bottom, d.DetailType, d.ID));
            Assert.Equal(new[] { "0-500 Casing 313.6", "500-1400 OpenHole 311.1" }, got);
            Assert.Equal(8, wc.Details.Count);
        }

        [Fact]
        public void BuildAnnularsOverlaysPipeOnHole()
        {
            var holes = new ArrayList { new WCDetail(0, 500, 0, 313.6, null, WCDetailType.Casing), new WCDetail(500, 1400, 0, 311.1, null, WCDetailType.OpenHole) };
            var pipes = new ArrayList { new WCDetail(0, 1200, 127, 108.6, null, WCDetailType.Pipe), new WCDetail(1200, 1300, 165.1, 71.4, null, WCDetailType.Pipe) };
            var got = WellConstruction.BuildAnnulars(holes, pipes).Select(d => string.Format("{0}-{1} {2}x{3} {4}", d.Top, d.Bottom, d.OD, d.ID, d.DetailType));
            // no annulus below the pipe (1300-1400)
            Assert.Equal(new[] { "0-500 313.6x127 Casing", "500-1200 311.1x127 OpenHole", "1200-1300 311.1x165.1 OpenHole" }, got);
        }
    }
}
