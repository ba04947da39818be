using System.Collections.Generic;
using CalcLibrary.WellSurvey;
using Xunit;

namespace CalcLibrary.Tests
{
    public class WellSurveyTests
    {
        [Fact]
        public void VerticalDisplacementOverArcAndTangents()
        {
            // Build 0 -> 90 deg over 1000..1300 m: arc radius R = 300/(pi/2) = 190.986 m.
            // From 900 to 1150: 100 m vertical tangent above the first station + R*sin(45) = 235.047 m.
            var surveys = new List<ISurvey> { new Survey { Depth = 1300, Angle = 90 }, new Survey { Depth = 1000 } };
            Assert.Equal(235.047, Calculator.VerticalDisplacement(surveys, 900, 250), 3);
            // horizontal below the last station adds nothing; no stations means vertical
            Assert.Equal(0, Calculator.VerticalDisplacement(surveys, 1300, 100), 9);
            Assert.Equal(50, Calculator.VerticalDisplacement(new List<ISurvey>(), 100, 50), 9);
        }

        [Fact]
        public void IntermediatePointOnMinimumCurvatureArc()
        {
            // 10 deg at azimuth 0 and 90: dogleg b = acos(cos^2 10) = 14.106 deg; midway the direction is
            // (t1+t2)/(2*cos(b/2)), so inclination acos(cos10/cos(b/2)) = 7.107 deg, azimuth 45
            var surveys = new List<ISurvey> { new Survey { Depth = 0, Angle = 10, Azimuth = 0 }, new Survey { Depth = 100, Angle = 10, Azimuth = 90 } };
            var point = new Survey { Depth = 50 };
            Calculator.CalcIntermediatePoint(surveys, point);
            Assert.Equal(7.107, point.Angle, 3);
            Assert.Equal(45, point.Azimuth, 9);
        }
    }
}
