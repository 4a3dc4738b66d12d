namespace JOSAM.Math
{
    /// <summary>
    /// The display formats of an angle; the value handed with it is always in mm/m.
    /// </summary>
    public enum AngleUnit
    {
        /// <summary>
        /// FormatAngleText shows any value not listed here as degrees and minutes.
        /// </summary>
        InchFractions = 0,
        MillimetersPerMeter = 1,
        DegreesMinutes = 2,
        Degrees = 3,
        DegreesDecimal = 4,
        DegreesFractions = 5,
    }
}
