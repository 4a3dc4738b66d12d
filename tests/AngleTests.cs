/*
 * Checks Angle's conversion from mm/m and its three text formats, with inputs picked to hit
 * rounding, sign and fraction-reduction cases.
 */
using JOSAM.Math;
using Xunit;

namespace Tests
{
    public class AngleTests
    {
        [Fact]
        public void FromMillimetersPerMeterIsTheAngleOfThatTangent()
        {
            Assert.Equal(45.0, Angle.FromMillimetersPerMeter(1000).Degrees, 9);
            Assert.Equal(-0.5729386976834859, Angle.FromMillimetersPerMeter(-10).Degrees, 12);
            Assert.Equal(0.0, Angle.FromMillimetersPerMeter(0).Degrees);
        }

        /// <summary>
        /// -0.1 mm/m is 0.34 minutes, which rounds to zero, so no minus sign appears.
        /// </summary>
        [Theory]
        [InlineData(19.1, "1°06'")]
        [InlineData(-8.73, "-0°30'")]
        [InlineData(17.4550649, "1°00'")]
        [InlineData(-0.1, "0°00'")]
        public void ToStringDmRoundsToTheNearestMinute(double millimetersPerMeter, string expected)
        {
            Assert.Equal(expected, Angle.FromMillimetersPerMeter(millimetersPerMeter).ToStringDm());
        }

        /// <summary>
        /// 20.73 mm/m is 1.1876°, or 19 sixteenths, shown as 1 3/16°; -4.36 mm/m rounds to -4
        /// sixteenths, which reduces to -1/4.
        /// </summary>
        [Theory]
        [InlineData(34.9, "2°")]
        [InlineData(20.73, "1 3/16°")]
        [InlineData(-4.36, "-1/4°")]
        [InlineData(-0.5, "0°")]
        public void ToStringDegreesFractionRoundsToASixteenthAndReduces(double millimetersPerMeter, string expected)
        {
            Assert.Equal(expected, Angle.FromMillimetersPerMeter(millimetersPerMeter).ToStringDegreesFraction());
        }

        /// <summary>
        /// -27.8 mm/m over 1 m is 1.0945 in, or 35 thirty-seconds, so it shows as 1 3/32 with the
        /// sign in front.
        /// </summary>
        [Theory]
        [InlineData(0.0, "0\"")]
        [InlineData(1.6, "1/16\"")]
        [InlineData(-27.8, "-1 3/32\"")]
        [InlineData(25.4, "1\"")]
        public void ToStringInchFractionsIsTheOffsetOverTheLengthToAThirtySecond(double millimetersPerMeter, string expected)
        {
            Assert.Equal(expected, Angle.FromMillimetersPerMeter(millimetersPerMeter).ToStringInchFractions(Lenght.FromMeter(1)));
        }
    }
}
