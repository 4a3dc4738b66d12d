/*
 * Shows one angle measured before and one after, each with a limit sign and a coloured limit
 * marker, in a two-row grid. SetValueMode moves the before and after elements between rows, row
 * spans and visibility so that one value can fill both rows. It then clears both values back to
 * NaN, so values must be set again after any mode change. SetValue first sets the sign and marker
 * from the limit kind, then stores the raw number and writes its text through FormatAngleText.
 * Because FormatAngleText hides the sign and marker for NaN, a NaN value shows bare whatever limit
 * was passed.
 */
using JOSAM.Math;
using JOSAM.WPFUtilities;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using VectorAxle;
using static VectorAxle.Types;

namespace VectorControls
{
    /// <summary>
    /// Interaction logic for ValueBoxesCompact.xaml
    /// </summary>
    public partial class ValueBoxesCompact : UserControl
    {
        public ValueBoxesCompact()
        {
            InitializeComponent();
            // Both sides start as NaN with no limit, leaving blank text and hidden markers.
            this.SetValue(true, double.NaN, EnumLimitType.None, AngleUnit.MillimetersPerMeter);
            this.SetValue(false, double.NaN, EnumLimitType.None, AngleUnit.MillimetersPerMeter);
        }

        /// <summary>
        /// Raw numbers last given to SetValue for each side; GetValue returns these, and they are
        /// NaN until set or after a mode change.
        /// </summary>
        private double valueBefore = double.NaN;
        private double valueAfter = double.NaN;
        /// <summary>
        /// Layout mode last chosen by SetValueMode; starts with both boxes shown.
        /// </summary>
        private ValueModeType _mode = ValueModeType.BeforeAndAfter;

        /// <summary>
        /// Sets whether the before box, the after box or both are shown. 
        /// </summary>
        public void SetValueMode(ValueModeType mode)
        {
            _mode = mode;

            // Change From One Box or Two or... and what they contain. 
            if (_mode == ValueModeType.BeforeAndAfter)
            {
                Grid.SetRow(this.BeforeLimitSign, 0);
                Grid.SetRow(this.BeforeBox, 0);
                Grid.SetRow(this.BeforeLimitColor, 0);
                Grid.SetRow(this.BeforeValueBox, 0);

                Grid.SetRowSpan(this.BeforeLimitSign, 1);
                Grid.SetRowSpan(this.BeforeBox, 1);
                Grid.SetRowSpan(this.BeforeLimitColor, 1);
                Grid.SetRowSpan(this.BeforeValueBox, 1);

                this.BeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                this.BeforeBox.Visibility = System.Windows.Visibility.Visible;
                this.BeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                this.BeforeValue.Visibility = System.Windows.Visibility.Visible;

                Grid.SetRow(this.AfterLimitSign, 1);
                Grid.SetRow(this.AfterBox, 1);
                Grid.SetRow(this.AfterLimitColor, 1);
                Grid.SetRow(this.AfterValueBox, 1);

                Grid.SetRowSpan(this.AfterLimitSign, 1);
                Grid.SetRowSpan(this.AfterBox, 1);
                Grid.SetRowSpan(this.AfterLimitColor, 1);
                Grid.SetRowSpan(this.AfterValueBox, 1);

                this.AfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                this.AfterBox.Visibility = System.Windows.Visibility.Visible;
                this.AfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                this.AfterValue.Visibility = System.Windows.Visibility.Visible;
            }
            else if (_mode == ValueModeType.Before)
            {
                Grid.SetRow(this.BeforeLimitSign, 0);
                Grid.SetRow(this.BeforeBox, 0);
                Grid.SetRow(this.BeforeLimitColor, 0);
                Grid.SetRow(this.BeforeValueBox, 0);

                Grid.SetRowSpan(this.BeforeLimitSign, 2);
                Grid.SetRowSpan(this.BeforeBox, 2);
                Grid.SetRowSpan(this.BeforeLimitColor, 2);
                Grid.SetRowSpan(this.BeforeValueBox, 2);

                this.BeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                this.BeforeBox.Visibility = System.Windows.Visibility.Visible;
                this.BeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                this.BeforeValue.Visibility = System.Windows.Visibility.Visible;

                Grid.SetRow(this.AfterLimitSign, 1);
                Grid.SetRow(this.AfterBox, 1);
                Grid.SetRow(this.AfterLimitColor, 1);
                Grid.SetRow(this.AfterValueBox, 1);

                Grid.SetRowSpan(this.AfterLimitSign, 1);
                Grid.SetRowSpan(this.AfterBox, 1);
                Grid.SetRowSpan(this.AfterLimitColor, 1);
                Grid.SetRowSpan(this.AfterValueBox, 1);

                this.AfterLimitSign.Visibility = System.Windows.Visibility.Hidden;
                this.AfterBox.Visibility = System.Windows.Visibility.Hidden;
                this.AfterLimitColor.Visibility = System.Windows.Visibility.Hidden;
                this.AfterValue.Visibility = System.Windows.Visibility.Hidden;
            }
            else if (_mode == ValueModeType.After)
            {
                Grid.SetRow(this.BeforeLimitSign, 0);
                Grid.SetRow(this.BeforeBox, 0);
                Grid.SetRow(this.BeforeLimitColor, 0);
                Grid.SetRow(this.BeforeValueBox, 0);

                Grid.SetRowSpan(this.BeforeLimitSign, 1);
                Grid.SetRowSpan(this.BeforeBox, 1);
                Grid.SetRowSpan(this.BeforeLimitColor, 1);
                Grid.SetRowSpan(this.BeforeValueBox, 1);

                this.BeforeLimitSign.Visibility = System.Windows.Visibility.Hidden;
                this.BeforeBox.Visibility = System.Windows.Visibility.Hidden;
                this.BeforeLimitColor.Visibility = System.Windows.Visibility.Hidden;
                this.BeforeValue.Visibility = System.Windows.Visibility.Hidden;

                Grid.SetRow(this.AfterLimitSign, 0);
                Grid.SetRow(this.AfterBox, 0);
                Grid.SetRow(this.AfterLimitColor, 0);
                Grid.SetRow(this.AfterValueBox, 0);

                Grid.SetRowSpan(this.AfterLimitSign, 2);
                Grid.SetRowSpan(this.AfterBox, 2);
                Grid.SetRowSpan(this.AfterLimitColor, 2);
                Grid.SetRowSpan(this.AfterValueBox, 2);

                this.AfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                this.AfterBox.Visibility = System.Windows.Visibility.Visible;
                this.AfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                this.AfterValue.Visibility = System.Windows.Visibility.Visible;
            }

            // Any mode change, including one outside the three handled above, wipes both values
            // and limits; this also re-hides the limit markers that the branches above just made
            // visible, since limit None hides them.
            this.SetValue(true, double.NaN, EnumLimitType.None, AngleUnit.MillimetersPerMeter);
            this.SetValue(false, double.NaN, EnumLimitType.None, AngleUnit.MillimetersPerMeter);
        }

        /// <summary>
        /// Returns the stored raw number for the chosen side, not the displayed text.
        /// </summary>
        public double GetValue(bool before)
        {
            if (before)
                return this.valueBefore;
            return this.valueAfter;
        }

        /// <summary>
        /// Limit first, value second: the switch sets the sign and marker, then FormatAngleText may
        /// clear them again when the value is NaN. A limit value not matched by any case leaves
        /// that side's previous sign and marker unchanged.
        /// </summary>
        public void SetValue(bool before, double value, EnumLimitType limit, AngleUnit unit)
        {
            // Fixed colour for an Equal limit; Over and Under both use red and differ only by
            // their arrow sign.
            Color colorEquals = Color.FromRgb(61, 204, 0);

            switch (limit)
            {
                // No limit: blank sign and hidden marker, so only the number shows.
                case EnumLimitType.None:
                    if (before)
                    {
                        this.BeforeLimitSign.Content = "";
                        this.BeforeLimitColor.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.AfterLimitSign.Content = "";
                        this.AfterLimitColor.Visibility = Visibility.Hidden;
                    }
                    break;

                case EnumLimitType.Equal:
                    if (before)
                    {
                        this.BeforeLimitSign.Content = "=";
                        this.BeforeLimitColor.Visibility = Visibility.Visible;
                        this.BeforeLimitColor.Background = new SolidColorBrush(colorEquals);
                    }
                    else
                    {
                        this.AfterLimitSign.Content = "=";
                        this.AfterLimitColor.Visibility = Visibility.Visible;
                        this.AfterLimitColor.Background = new SolidColorBrush(colorEquals);
                    }
                    break;

                case EnumLimitType.Under:
                    if (before)
                    {
                        this.BeforeLimitSign.Content = "˅";
                        this.BeforeLimitColor.Visibility = Visibility.Visible;
                        this.BeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        this.AfterLimitSign.Content = "˅";
                        this.AfterLimitColor.Visibility = Visibility.Visible;
                        this.AfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;

                case EnumLimitType.Over:
                    if (before)
                    {
                        this.BeforeLimitSign.Content = "˄";
                        this.BeforeLimitColor.Visibility = Visibility.Visible;
                        this.BeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        this.AfterLimitSign.Content = "˄";
                        this.AfterLimitColor.Visibility = Visibility.Visible;
                        this.AfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
            }

            // The value is stored even when it is NaN or out of range, so GetValue can return a
            // number whose label is blank.
            if (before)
            {
                this.valueBefore = value;
                this.BeforeValue.Content = this.FormatAngleText(value, unit, 1, before);
            }
            else
            {
                this.valueAfter = value;
                this.AfterValue.Content = this.FormatAngleText(value, unit, 1, before);
            }
        }

        /// <summary>
        /// Same text rules as the LimitBoxes formatter, with one added side effect: for NaN it also
        /// blanks the limit sign and hides the marker of the given side, so it changes the control
        /// and is not a pure string helper.
        /// </summary>
        public string FormatAngleText(double value, AngleUnit unit, double diameter, bool before)
        {
            string returnValue;
            double roundedValue = 0;

            if (double.IsNaN(value))
            {
                returnValue = "";
                if (before)
                {
                    this.BeforeLimitSign.Content = "";
                    this.BeforeLimitColor.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.AfterLimitSign.Content = "";
                    this.AfterLimitColor.Visibility = Visibility.Hidden;
                }
                return returnValue;
            }
            // Out-of-range values give empty text but, unlike NaN, keep whatever limit sign and
            // marker SetValue just set; for example, 2000 with Over shows a red marker and arrow
            // beside a blank value.
            if (value < -1570 || value > 1570)
            {
                returnValue = "";
                return returnValue;
            }

            switch (unit)
            {
                // Converts from millimetres per metre and formats as inch fractions, passing a
                // fixed one-metre length.
                case AngleUnit.InchFractions:
                    returnValue = Angle.FromMillimetersPerMeter(value).ToStringInchFractions(Lenght.FromMeter(1));
                    break;

                case AngleUnit.MillimetersPerMeter:
                    // Always signed with one decimal and at least one integer digit: 0.5 gives
                    // "+0.5" and -12.66 gives "-12.7".
                    returnValue = string.Format("{0:+##0.0;-##0.0}", value);
                    break;

                case AngleUnit.DegreesMinutes:
                    returnValue = Angle.FromMillimetersPerMeter(value).ToStringDm();
                    break;

                case AngleUnit.Degrees:
                    // Rounds to one decimal and prints with the current culture and no padding, so
                    // 2.04 degrees shows as "2°" rather than "2.0°".
                    roundedValue = System.Math.Round(Angle.FromMillimetersPerMeter(value).Degrees, 1);
                    returnValue = roundedValue.ToString() + "°";
                    break;

                case AngleUnit.DegreesDecimal:
                    // Same as Degrees but rounded to two decimals, so 1.234 degrees shows as
                    // "1.23°" in a culture using a point.
                    roundedValue = System.Math.Round(Angle.FromMillimetersPerMeter(value).Degrees, 2);
                    returnValue = roundedValue.ToString() + "°";
                    break;

                case AngleUnit.DegreesFractions:
                    returnValue = Angle.FromMillimetersPerMeter(value).ToStringDegreesFraction();
                    break;

                // Units not listed fall back to degrees and minutes.
                default:
                    returnValue = Angle.FromMillimetersPerMeter(value).ToStringDm();
                    break;
            }

            return returnValue;
        }
    }
}
