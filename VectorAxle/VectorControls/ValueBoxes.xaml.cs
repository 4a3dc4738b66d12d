/*
 * Shows a pair of readings, before and after, each with a limit sign, a limit colour patch and a
 * text rendered in a chosen angle unit. The fields hold the raw values handed to SetValue, and
 * GetValue returns them unchanged. SetValueMode moves and hides the before and after elements in
 * the grid, then clears both readings, so callers must send values again after each mode change.
 * SetValue sets the limit sign and colour first and then the text through FormatAngleText, which
 * reads the value as millimetres per meter and can clear the limit sign again.
 * HeightToFontSizeConverter turns a height into a font size for bindings.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

using JOSAM.Math;
using System.Windows.Controls;


namespace VectorControls
{
    /// <summary>
    /// This is the class of ValueBoxes
    /// </summary>
    public partial class ValueBoxes
    {
        /// <summary>
        /// Both readings start as NaN, which stands for no reading; SetValue stores whatever it is
        /// given, including values that display as blank.
        /// </summary>
        private double valueBefore = double.NaN;
        private double valueAfter  = double.NaN;
        /// <summary>
        /// Only SetValueMode writes this field, and within this class only SetValueMode reads it.
        /// </summary>
        private ValueModeType _mode = ValueModeType.BeforeAndAfter;

        /// <summary>
        /// This is the constructor of ValueBoxes
        /// </summary>
        public ValueBoxes()
        {
            // The named elements used by SetValue exist only after InitializeComponent, so it must
            // run before the two clearing calls below.
            InitializeComponent();
            // NaN with EnumLimitType.None leaves the sign and text empty and collapses the limit
            // colour on each side.
            this.SetValue(true, double.NaN, EnumLimitType.None, AngleUnit.MillimetersPerMeter);
            this.SetValue(false, double.NaN, EnumLimitType.None, AngleUnit.MillimetersPerMeter);
        }

        // This is the Axle type


        /// <summary>
        /// Enum for axle type.
        /// </summary>
        public enum EnumAxleType
        {
            PrimarySteering = 0,
            SecondarySteering = 1,
            NonSteering = 2,
            TagAxle = 3,
            IndependentPrimarySteering = 4,
            IndependentSecondarySteering = 5,
            IndependentNonSteering = 6,
            IndependentTagAxle = 7,
            /// <summary>
            /// Without an explicit value this member gets 8, one past IndependentTagAxle, so it
            /// equals the number of members before it.
            /// </summary>
            NumberOfEnumAxleType 


        }

        /// <summary>
        /// Enum for limits
        /// </summary>
        public enum EnumLimitType
        {
            /// <summary>
            /// SetValue maps None to no sign and a collapsed colour, Equal to "=" on green, and
            /// Over and Under to an arrow glyph on red.
            /// </summary>
            None = 0,
            Equal = 1,
            Over = 2,
            Under = 3
        }

        /// <summary>
        /// Enum for value box mode type.
        /// </summary>
        public enum ValueModeType
        {
            BeforeAndAfter = 0,
            Before = 1,
            After = 2
        }




        //VALUES MODE
        /// <summary>
        /// This function sets the value mode.
        /// </summary>
        /// <param name="mode"></param>
        public void SetValueMode(ValueModeType mode)
        {
            _mode = mode;
            // Positions are set on the ...ValueBox elements while visibility is set on the
            // ...Value elements. A value outside the three modes matches no branch, so the layout
            // stays as it was, but both readings are still cleared below.
            if (_mode == ValueModeType.BeforeAndAfter)
            {
                Grid.SetRow(BeforeLimitSign, 0);
                Grid.SetRow(BeforeBox, 0);
                Grid.SetRow(BeforeLimitColor, 0);
                Grid.SetRow(BeforeValueBox, 0);
                Grid.SetRowSpan(BeforeLimitSign, 1);
                Grid.SetRowSpan(BeforeBox, 1);
                Grid.SetRowSpan(BeforeLimitColor, 1);
                Grid.SetRowSpan(BeforeValueBox, 1);

                // The limit colours made visible here are collapsed again by the clearing calls at
                // the end of this method.
                BeforeLimitSign.Visibility = Visibility.Visible;
                BeforeBox.Visibility = Visibility.Visible;
                BeforeLimitColor.Visibility = Visibility.Visible;
                BeforeValue.Visibility = Visibility.Visible;

                Grid.SetRow(AfterLimitSign, 1);
                Grid.SetRow(AfterBox, 1);
                Grid.SetRow(AfterLimitColor, 1);
                Grid.SetRow(AfterValueBox, 1);
                Grid.SetRowSpan(AfterLimitSign, 1);
                Grid.SetRowSpan(AfterBox, 1);
                Grid.SetRowSpan(AfterLimitColor, 1);
                Grid.SetRowSpan(AfterValueBox, 1);

                AfterLimitSign.Visibility = Visibility.Visible;
                AfterBox.Visibility = Visibility.Visible;
                AfterLimitColor.Visibility = Visibility.Visible;
                AfterValue.Visibility = Visibility.Visible;
            }
            else if (_mode == ValueModeType.Before)
            {
                // In Before mode the before elements span both rows and the after elements are
                // collapsed, so the single reading fills the control.
                Grid.SetRow(BeforeLimitSign, 0);
                Grid.SetRow(BeforeBox, 0);
                Grid.SetRow(BeforeLimitColor, 0);
                Grid.SetRow(BeforeValueBox, 0);
                Grid.SetRowSpan(BeforeLimitSign, 2);
                Grid.SetRowSpan(BeforeBox, 2);
                Grid.SetRowSpan(BeforeLimitColor, 2);
                Grid.SetRowSpan(BeforeValueBox, 2);

                BeforeLimitSign.Visibility = Visibility.Visible;
                BeforeBox.Visibility = Visibility.Visible;
                BeforeLimitColor.Visibility = Visibility.Visible;
                BeforeValue.Visibility = Visibility.Visible;

                Grid.SetRow(AfterLimitSign, 1);
                Grid.SetRow(AfterBox, 1);
                Grid.SetRow(AfterLimitColor, 1);
                Grid.SetRow(AfterValueBox, 1);
                Grid.SetRowSpan(AfterLimitSign, 1);
                Grid.SetRowSpan(AfterBox, 1);
                Grid.SetRowSpan(AfterLimitColor, 1);
                Grid.SetRowSpan(AfterValueBox, 1);

                AfterLimitSign.Visibility = Visibility.Collapsed;
                AfterBox.Visibility = Visibility.Collapsed;
                AfterLimitColor.Visibility = Visibility.Collapsed;
                AfterValue.Visibility = Visibility.Collapsed;
            }
            else if (_mode == ValueModeType.After)
            {
                Grid.SetRow(BeforeLimitSign, 0);
                Grid.SetRow(BeforeBox, 0);
                Grid.SetRow(BeforeLimitColor, 0);
                Grid.SetRow(BeforeValueBox, 0);
                Grid.SetRowSpan(BeforeLimitSign, 1);
                Grid.SetRowSpan(BeforeBox, 1);
                Grid.SetRowSpan(BeforeLimitColor, 1);
                Grid.SetRowSpan(BeforeValueBox, 1);

                BeforeLimitSign.Visibility = Visibility.Collapsed;
                BeforeBox.Visibility = Visibility.Collapsed;
                BeforeLimitColor.Visibility = Visibility.Collapsed;
                BeforeValue.Visibility = Visibility.Collapsed;

                // In After mode the after elements move up to row 0 and span both rows, taking the
                // place of the collapsed before elements.
                Grid.SetRow(AfterLimitSign, 0);
                Grid.SetRow(AfterBox, 0);
                Grid.SetRow(AfterLimitColor, 0);
                Grid.SetRow(AfterValueBox, 0);
                Grid.SetRowSpan(AfterLimitSign, 2);
                Grid.SetRowSpan(AfterBox, 2);
                Grid.SetRowSpan(AfterLimitColor, 2);
                Grid.SetRowSpan(AfterValueBox, 2);

                AfterLimitSign.Visibility = Visibility.Visible;
                AfterBox.Visibility = Visibility.Visible;
                AfterLimitColor.Visibility = Visibility.Visible;
                AfterValue.Visibility = Visibility.Visible;
            }
            // The unit matters nothing here, because a NaN value always formats to an empty
            // string.
            this.SetValue(true, double.NaN, EnumLimitType.None, AngleUnit.MillimetersPerMeter);
            this.SetValue(false, double.NaN, EnumLimitType.None, AngleUnit.MillimetersPerMeter);
        }

        /// <summary>
        /// Returns the value exactly as last stored by SetValue, or NaN after the constructor or a
        /// mode change.
        /// </summary>
        public double GetValue(bool before)
        {
            if (before)
            {
                return this.valueBefore;
            }
            else
            {
                return this.valueAfter;
            }
        }

        public void SetValue(bool before, double value, EnumLimitType limit, AngleUnit unit)
        {
            // Green colour used only for the Equal limit; Over and Under both use red.
            Color colorEquals = Color.FromRgb(61, 204, 0);
            switch (limit)
            {
                case EnumLimitType.None:
                    if (before)
                    {
                        BeforeLimitSign.Content = "";
                        BeforeLimitColor.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        AfterLimitSign.Content = "";
                        AfterLimitColor.Visibility = Visibility.Collapsed;
                    }
                    break;


                case EnumLimitType.Equal:
                    if (before)
                    {
                        BeforeLimitSign.Content = "=";
                        BeforeLimitColor.Visibility = Visibility.Visible;
                        BeforeLimitColor.Background = new SolidColorBrush(colorEquals);
                    }
                    else
                    {
                        AfterLimitSign.Content = "=";
                        AfterLimitColor.Visibility = Visibility.Visible;
                        AfterLimitColor.Background = new SolidColorBrush(colorEquals);
                    }
                    break;

                case EnumLimitType.Under:
                    if (before)
                    {
                        BeforeLimitSign.Content = "˅";
                        BeforeLimitColor.Visibility = Visibility.Visible;
                        BeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        AfterLimitSign.Content = "˅";
                        AfterLimitColor.Visibility = Visibility.Visible;
                        AfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;

                case EnumLimitType.Over:
                    if (before)
                    {
                        BeforeLimitSign.Content = "˄";
                        BeforeLimitColor.Visibility = Visibility.Visible;
                        BeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        AfterLimitSign.Content = "˄";
                        AfterLimitColor.Visibility = Visibility.Visible;
                        AfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
            }

            // The value is stored and formatted after the limit switch, so FormatAngleText gets
            // the last word: SetValue(true, NaN, Over, unit) ends with no arrow and a collapsed
            // colour.
            if (before)
            {
                this.valueBefore = value;
                BeforeValue.Content = this.FormatAngleText(value, unit, 1, before);
            }
            else
            {
                this.valueAfter = value;
                AfterValue.Content = this.FormatAngleText(value, unit, 1, before);
            }
        }



        /// <summary>
        /// This method Format Angle Text
        /// </summary>
        public string FormatAngleText(double value, AngleUnit unit, double diameter, bool before)
        {
            string returnValue;

            double roundedvalue = 0;
            // A NaN value also clears the limit sign and collapses the limit colour for the given
            // side, overriding what SetValue just set.
            if (double.IsNaN(value))
            {
                returnValue = "";
                if (before) { BeforeLimitSign.Content = ""; BeforeLimitColor.Visibility = Visibility.Collapsed; }
                else { AfterLimitSign.Content = ""; AfterLimitColor.Visibility = Visibility.Collapsed; }
            }
            else if ((value<-1570) || (value > 1570))  //hardcoded values
            {
                // Values beyond ±1570 show an empty text, but unlike NaN the limit sign and colour
                // set by SetValue stay, so 2000 with Over shows a red arrow and no number.
                returnValue = "";

            }
            else
            {
                switch (unit)
                {
                    case AngleUnit.InchFractions:
                        // The value is turned into an Angle from millimetres per meter and written
                        // as inch fractions over a length of one meter.
                        returnValue = Angle.FromMillimetersPerMeter(value).ToStringInchFractions(Lenght.FromMeter(1));
                        break;
                    case AngleUnit.MillimetersPerMeter:
                        // A positive number or zero uses the first section, a negative one the
                        // second: 12.34 gives "+12.3", 0 gives "+0.0" and -7 gives "-7.0".
                        returnValue = string.Format("{0:+##0.0;-##0.0}", value);
                        break;
                    case AngleUnit.DegreesMinutes:
                        returnValue = Angle.FromMillimetersPerMeter(value).ToStringDm();
                        break;
                    case AngleUnit.Degrees:
                        // Degrees rounds to one decimal and DegreesDecimal to two; ToString uses
                        // the current culture, so the decimal separator can be a comma.
                        roundedvalue = System.Math.Round(Angle.FromMillimetersPerMeter(value).Degrees, 1);
                        returnValue = roundedvalue.ToString() + "°";
                        break;
                    case AngleUnit.DegreesDecimal:
                        roundedvalue = System.Math.Round(Angle.FromMillimetersPerMeter(value).Degrees, 2);
                        returnValue = roundedvalue.ToString() + "°";
                        break;
                    case AngleUnit.DegreesFractions:
                        returnValue = Angle.FromMillimetersPerMeter(value).ToStringDegreesFraction();
                        break;
                    // Any other unit falls back to degrees and minutes, the same text as
                    // DegreesMinutes.
                    default:
                        returnValue = Angle.FromMillimetersPerMeter(value).ToStringDm();
                        break;
                }
            }
            return returnValue;
        }
    }

    /// <summary>
    /// This class is a converter for ValueBoxes.
    /// </summary>
    [ValueConversion(typeof(double), typeof(double))]
    internal class HeightToFontSizeConverter : System.Windows.Data.IValueConverter
    {

        /// <summary>
        /// This function converts a height to a font size.
        /// </summary>
        /// <param name="value">object</param>
        /// <param name="targetType">type</param>
        /// <param name="parameter">object</param>
        /// <param name="culture">culture</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The bound value must be a boxed double or the cast throws; a height of 40 gives a
            // font size of 22.
            return 0.55 * (double)value;
        }

        /// <summary>
        /// This function converts back.
        /// </summary>
        /// <param name="value">object</param>
        /// <param name="targetType">type</param>
        /// <param name="parameter">object</param>
        /// <param name="culture">culture</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The conversion is one way only, so a two-way binding that writes back through this
            // converter throws.
            throw new System.NotSupportedException();
        }

    }
}
