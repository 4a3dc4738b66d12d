/*
 * Shows a pair of minimum and maximum limits as text labels. SetValue stores each raw number and
 * writes its formatted text into the MinValue and MaxValue labels, and GetValue hands back the
 * stored numbers. FormatAngleText turns one number, read as millimetres per metre, into text in
 * the chosen angle unit. It gives an empty string for NaN or for values beyond ±1570, so a NaN
 * pair shows two blank labels.
 */
using JOSAM.Math;
using JOSAM.WPFUtilities;
using System;
using System.Windows.Controls;
using static VectorAxle.Types;

namespace VectorControls
{
    /// <summary>
    /// Interaction logic for LimitBoxes.xaml
    /// </summary>
    public partial class LimitBoxes : UserControl
    {
        public LimitBoxes()
        {
            InitializeComponent();
            // Starts with both limits as NaN, so both labels are blank and GetValue returns NaN
            // until a caller sets real values.
            this.SetValue(double.NaN, double.NaN, JOSAM.Math.AngleUnit.MillimetersPerMeter);
            this.SetValue(double.NaN, double.NaN, JOSAM.Math.AngleUnit.MillimetersPerMeter);
        }

        /// <summary>
        /// Raw limit values as last passed to SetValue, kept unformatted so GetValue returns the
        /// number rather than the label text.
        /// </summary>
        private double valueMin = double.NaN;
        private double valueMax = double.NaN;

        public double GetValue(bool Min)
        {
            if (Min)
                return this.valueMin;
            else
                return this.valueMax;
        }

        public void SetValue(double minValue, double maxValue, AngleUnit unit)
        {
            this.valueMin = minValue;
            this.MinValue.Content = this.FormatAngleText(minValue, unit, 1);

            this.valueMax = maxValue;
            this.MaxValue.Content = this.FormatAngleText(maxValue, unit, 1);
        }

        /// <summary>
        /// Returns an empty string instead of failing for NaN or out-of-range input; otherwise the
        /// switch picks the text form, and any unit not listed falls back to degrees and minutes.
        /// </summary>
        public string FormatAngleText(double value, AngleUnit unit, double diameter)
        {
            string returnValue;
            double roundedValue = 0;

            if (double.IsNaN(value))
            {
                returnValue = "";
                return returnValue;
            }
            if (value < -1570 || value > 1570)
            {
                returnValue = "";
                return returnValue;
            }

            switch (unit)
            {
                case AngleUnit.InchFractions:
                    returnValue = Angle.FromMillimetersPerMeter(value).ToStringInchFractions(Lenght.FromMeter(1));
                    break;

                case AngleUnit.MillimetersPerMeter:
                    // The two-section format always shows a sign and one decimal: 3.14 gives
                    // "+3.1" and -12.66 gives "-12.7".
                    returnValue = string.Format("{0:+##0.0;-##0.0}", value);
                    break;

                case AngleUnit.DegreesMinutes:
                    returnValue = Angle.FromMillimetersPerMeter(value).ToStringDm();
                    break;

                case AngleUnit.Degrees:
                    roundedValue = System.Math.Round(Angle.FromMillimetersPerMeter(value).Degrees, 1);
                    returnValue = roundedValue.ToString() + "°";
                    break;

                case AngleUnit.DegreesDecimal:
                    roundedValue = System.Math.Round(Angle.FromMillimetersPerMeter(value).Degrees, 2);
                    returnValue = roundedValue.ToString() + "°";
                    break;

                case AngleUnit.DegreesFractions:
                    returnValue = Angle.FromMillimetersPerMeter(value).ToStringDegreesFraction();
                    break;

                default:
                    returnValue = Angle.FromMillimetersPerMeter(value).ToStringDm();
                    break;
            }

            return returnValue;
        }

        public enum EnumLimitType : int
        {
            None = 0,
            Equal = 1,
            Over = 2,
            Under = 3,
        }

        public enum EnumAxleType : int
        {
            PrimarySteering = 0,
            SecondarySteering = 1,
            NonSteering = 2,
            TagAxle = 3,

            IndependentPrimarySteering = 4,
            IndependentSecondarySteering = 5,
            IndependentNonSteering = 6,
            IndependentTagAxle = 7,

            NumberOfEnumAxleType = 8
        }
    }
}
