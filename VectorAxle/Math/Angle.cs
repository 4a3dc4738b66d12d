/*
 * Keeps an angle in radians, made from a toe in mm per meter, and writes it as degrees and
 * minutes, as sixteenths of a degree, or as an inch offset over a length to a thirty-second. Each
 * format first rounds to a whole count of steps, halves away from zero, then splits the count into
 * a whole part and a remainder, taking the sign from the rounded count.
 */
using System.Globalization;

namespace JOSAM.Math
{
    public struct Angle
    {
        private readonly double radians;

        private Angle(double radians)
        {
            this.radians = radians;
        }

        public double Degrees
        {
            get { return radians * 180.0 / System.Math.PI; }
        }

        /// <summary>
        /// The angle whose tangent is value / 1000 (a toe of value mm over one meter).
        /// </summary>
        public static Angle FromMillimetersPerMeter(double value)
        {
            return new Angle(System.Math.Atan(value / 1000.0));
        }

        /// <summary>
        /// Degrees and minutes, rounded to the nearest minute: 1°05', -0°30'.
        /// </summary>
        public string ToStringDm()
        {
            // 19.1 mm/m is 1.0942°, or 65.65 minutes, which rounds to 66 and shows as 1°06'.
            long minutes = Steps(Degrees, 60);
            return Sign(minutes) + (System.Math.Abs(minutes) / 60).ToString(CultureInfo.InvariantCulture) + "°"
                + (System.Math.Abs(minutes) % 60).ToString("00", CultureInfo.InvariantCulture) + "'";
        }

        /// <summary>
        /// Degrees to the nearest 1/16: 1 3/16°, -1/4°, 2°.
        /// </summary>
        public string ToStringDegreesFraction()
        {
            return Fraction(Steps(Degrees, 16), 16) + "°";
        }

        /// <summary>
        /// The offset over a length, in inches to the nearest 1/32: 1/16", -1 3/32", 0".
        /// </summary>
        public string ToStringInchFractions(Lenght over)
        {
            // Tan undoes the Atan, so 1.6 mm/m over 1 m is 0.0016 × 39.37 = 0.063 in, or 2.02
            // thirty-seconds, which rounds to 2 and reduces to 1/16.
            return Fraction(Steps(System.Math.Tan(radians) * over.Inches, 32), 32) + "\"";
        }

        private static long Steps(double value, int perUnit)
        {
            return (long)System.Math.Round(value * perUnit, System.MidpointRounding.AwayFromZero);
        }

        private static string Sign(long steps)
        {
            return steps < 0 ? "-" : "";
        }

        private static string Fraction(long steps, long denominator)
        {
            long whole = System.Math.Abs(steps) / denominator;
            long numerator = System.Math.Abs(steps) % denominator;
            if (numerator == 0)
            {
                return Sign(steps) + whole.ToString(CultureInfo.InvariantCulture);
            }
            // Halving ends because the numerator is nonzero here; with the denominators 16 and 32
            // used above, 12/16 becomes 6/8 and then 3/4.
            while (numerator % 2 == 0)
            {
                numerator /= 2;
                denominator /= 2;
            }
            string fraction = numerator + "/" + denominator;
            return Sign(steps) + (whole == 0 ? fraction : whole + " " + fraction);
        }
    }
}
