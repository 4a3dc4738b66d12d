/*
 * Displays one axle's measured values (toe, camber, offset, out-of-square, parallelism) in value
 * boxes next to an axle drawing chosen by AxleType. Setting AxleType replaces the drawing in
 * AxleBox and shows the out-of-square box only for non-steering, TAG and unknown types. The toe
 * and out-of-square setters store the value in their box and then forward it to whichever drawing
 * is present, matched by its full type name. The forwarded value is the box's GetValue(false), or
 * the raw argument when that is NaN. Under right steer, the steering drawing can be mirrored and
 * its toe sides swapped. A left button press raises Click.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using JOSAM.Math;
using JOSAM.Utilities;
using JOSAM.WPFUtilities;

namespace VectorControls
{
    /// <summary>
    /// Interaction logic for TCValues.xaml
    /// </summary>
    public partial class TCValues : UserControl
    {
        private RowDefinitionCollection rows;

        /// <summary>
        /// Uses Hidden, not Collapsed, so the offset box keeps its place in the layout when
        /// switched off.
        /// </summary>
        public bool ShowOffset
        {
            get{ return _ShowOffset; }

            set 
            {
                _ShowOffset = value;
                if (value)
                    OffsetBox.Visibility = Visibility.Visible;
                else
                    OffsetBox.Visibility = Visibility.Hidden;
            }
        }

        public int AxleIndex = 0;
        private bool _ShowOffset = true;

        /// <summary>
        /// Read only when AxleType is set to 2, so it must be assigned first to get the driven
        /// drawing; changing it later does not swap the drawing.
        /// </summary>
        public bool Driven = false;
        /// <summary>
        /// Also read by SetLeftToe and SetRightToe to swap which wheel of the steering drawing
        /// receives each toe value.
        /// </summary>
        private bool _RightSteer = false;

        public TCValues()
        {
            InitializeComponent();

            rows = MainGrid.RowDefinitions;

            // The reference-axle band stays hidden until SetReferenceAxle is called with show set
            // to true.
            GridRef.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Sets an opaque light gray background: alpha 255 and 245 for each color channel.
        /// </summary>
        public void SetBackground()
        {
            Background = new SolidColorBrush(Color.FromArgb(255, 245, 245, 245)); 
        }

        /// <summary>
        /// Write-only. The mirror is applied only if AxleType is 0 at the time of the set. It stays
        /// on AxleBox if AxleType changes later, since the AxleType setter never touches
        /// RenderTransform.
        /// </summary>
        public bool RightSteer
        {
            set
            {
                _RightSteer = value;
                if (type == 0)
                {
                    if (value)
                    {
                        //To make Right  steer
                        ScaleTransform st = new ScaleTransform(-1, 1);
                        // A scale of -1 on X about the center point (.5, .5) flips the drawing
                        // left to right in place; around the default origin it would flip about
                        // the left edge and shift by its own width.
                        AxleBox.RenderTransformOrigin = new Point(.5, .5);
                        AxleBox.RenderTransform = st;
                    }
                    else
                    {
                        //To make Left steer
                        ScaleTransform st = new ScaleTransform(1, 1);
                        AxleBox.RenderTransformOrigin = new Point(.5, .5);
                        AxleBox.RenderTransform = st;
                    }
                }
            }
        }

        /// <summary>
        /// Values outside 0 to 3 fall to the last branch of the AxleType setter.
        /// </summary>
        private int type = 0; //0 Steering, 1 Other, 2 Non, 3 TAG
        /// <summary>
        /// Replaces the AxleBox drawing on every set, always in grid row 1 with a row span of 1,
        /// and hides the out-of-square box for the two steering types.
        /// </summary>
        public int AxleType
        {
            get{return type;}
            set
            {
                type = value;
                if (type == 0)
                {
                    AxleBox.SetValue(Grid.RowProperty, 1);
                    AxleBox.SetValue(Grid.RowSpanProperty, 1);

                    Steering tmp = new Steering();
                    tmp.Margin = new Thickness(0, 0, 0, 0);
                    AxleBox.Child = tmp;

                    ShowOutOfSq(false);
                }
                else if (type == 1)
                {
                    AxleBox.SetValue(Grid.RowProperty, 1);
                    AxleBox.SetValue(Grid.RowSpanProperty, 1);

                    AxleBox.Child = new OtherSteering();

                    ShowOutOfSq(false);
                }
                else if (type == 2)
                {
                    // Driven chooses between the driven and undriven non-steering drawings.
                    if (Driven)
                    {
                        AxleBox.SetValue(Grid.RowProperty, 1);
                        AxleBox.SetValue(Grid.RowSpanProperty, 1);

                        AxleBox.Child = new NonSteeringDr();

                    }
                    else
                    {
                        AxleBox.SetValue(Grid.RowProperty, 1);
                        AxleBox.SetValue(Grid.RowSpanProperty, 1);

                        AxleBox.Child = new NonSteering();
                    }

                    ShowOutOfSq(true);
                }
                else if (type == 3)
                {
                    AxleBox.SetValue(Grid.RowProperty, 1);
                    AxleBox.SetValue(Grid.RowSpanProperty, 1);

                    AxleBox.Child = new TAG();

                    ShowOutOfSq(true);
                }
                else
                {
                    // Any other value gets the driven non-steering drawing with out-of-square
                    // shown.
                    AxleBox.SetValue(Grid.RowProperty, 1);
                    AxleBox.SetValue(Grid.RowSpanProperty, 1);

                    AxleBox.Child = new NonSteeringDr();

                    ShowOutOfSq(true);
                }
            }
        }

        /// <summary>
        /// Hidden rather than Collapsed keeps the box's layout space.
        /// </summary>
        private void ShowOutOfSq(bool show)
        {
            if (show)
            {
                OutOfSqBox.Visibility = Visibility.Visible;
            }
            else
            {
                OutOfSqBox.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Stores the value in the left toe box, then forwards it to the drawing. A null
        /// AxleBox.Child throws a NullReferenceException at GetType, and the two non-steering
        /// drawings ignore toe.
        /// </summary>
        public void SetLeftToe(bool before, double value, ValueBoxes.EnumLimitType limit, AngleUnit unit)
        {
            LeftToeBox.SetValue(before, value, limit, unit);

            switch (AxleBox.Child.GetType().FullName)
            {
                case "VectorControls.Steering":
                    Steering steering = (Steering)AxleBox.Child;

                    // The box's GetValue(false) result is preferred; the raw argument is drawn
                    // only when that result is NaN.
                    double v= LeftToeBox.GetValue(false);
                    if (!double.IsNaN(v))
                    {
                        // Under right steer the drawing is mirrored, so the left toe goes to the
                        // drawing's right wheel, which then appears on the left.
                        if (_RightSteer)
                            steering.SetRightToe(v);
                        else
                            steering.SetLeftToe(v);
                    
                    }
                    else
                    {
                        if (_RightSteer)
                            steering.SetRightToe(value);
                        else
                            steering.SetLeftToe(value);
                    }
                    break;
                case "VectorControls.OtherSteering":
                    OtherSteering other = (OtherSteering)AxleBox.Child;

                    double v1 = LeftToeBox.GetValue(false);

                    if (!double.IsNaN(v1))
                    {
                        other.SetLeftToe(v1);
                    }
                    else
                    {
                        other.SetLeftToe(value);
                    }
                    break;
                case "VectorControls.NonSteering":
                    break;
                case "VectorControls.NonSteeringDr":
                    break;
                case "VectorControls.TAG":
                    TAG tag = (TAG)AxleBox.Child;

                    double v2 = LeftToeBox.GetValue(false);

                    if (!double.IsNaN(v2))
                    {
                        tag.SetLeftToe(v2);
                    }
                    else
                    {
                        tag.SetLeftToe(value);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same as SetLeftToe but for the right toe box, with the steering drawing's sides swapped
        /// the other way under right steer.
        /// </summary>
        public void SetRightToe(bool before, double value, ValueBoxes.EnumLimitType limit, AngleUnit unit)
        {
            RightToeBox.SetValue(before, value, limit, unit);

            switch (AxleBox.Child.GetType().FullName)
            {
                case "VectorControls.Steering":
                    Steering steering = (Steering)AxleBox.Child;

                    double v = RightToeBox.GetValue(false);
                    if (!double.IsNaN(v))
                    {
                        if (_RightSteer)
                            steering.SetLeftToe(v);
                        else
                            steering.SetRightToe(v);
                    }
                    else
                    {
                        if (_RightSteer)
                            steering.SetLeftToe(value);
                        else
                            steering.SetRightToe(value);
                    }
                    break;
                case "VectorControls.OtherSteering":
                    OtherSteering other = (OtherSteering)AxleBox.Child;

                    double v1 = RightToeBox.GetValue(false);
                    if (!double.IsNaN(v1))
                    {
                        other.SetRightToe(v1);
                    }
                    else
                    {
                        other.SetRightToe(value);
                    }

                    break;
                case "VectorControls.NonSteering":
                    break;
                case "VectorControls.NonSteeringDr":
                    break;
                case "VectorControls.TAG":
                    TAG tag = (TAG)AxleBox.Child;

                    double v2 = RightToeBox.GetValue(false);
                    if (!double.IsNaN(v2))
                    {
                        tag.SetRightToe(v2);
                    }
                    else
                    {
                        tag.SetRightToe(value);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Total toe, camber and offset only update their boxes; no drawing shows them.
        /// </summary>
        public void SetTotalToe(bool before, double value, ValueBoxes.EnumLimitType limit, AngleUnit unit)
        {
            TotalToeBox.SetValue(before, value, limit, unit);
        }

        public void SetLeftCamber(bool before, double value, ValueBoxes.EnumLimitType limit, AngleUnit unit)
        {
            LeftCamberBox.SetValue(before, value, limit, unit);
        }

        public void SetRightCamber(bool before, double value, ValueBoxes.EnumLimitType limit, AngleUnit unit)
        {
            RightCamberBox.SetValue(before, value, limit, unit);
        }

        public void SetOffset(bool before, double value, ValueBoxes.EnumLimitType limit, AngleUnit unit)
        {
            OffsetBox.SetValue(before, value, limit, unit);
        }

        /// <summary>
        /// Out-of-square is drawn only by the two non-steering drawings, using the same NaN
        /// fallback as the toe setters.
        /// </summary>
        public void SetOutOfSquare(bool before, double value, ValueBoxes.EnumLimitType limit, AngleUnit unit)
        {
            OutOfSqBox.SetValue(before, value, limit, unit);

            switch (AxleBox.Child.GetType().FullName)
            {
                case "VectorControls.Steering":
                    break;
                case "VectorControls.OtherSteering":
                    break;
                case "VectorControls.NonSteering":
                    NonSteering nonSteering = (NonSteering)AxleBox.Child;
                    double v = OutOfSqBox.GetValue(false);
                    if (!double.IsNaN(v))
                    {
                        nonSteering.SetOutOfSquare(v);
                    }
                    else
                    {
                        nonSteering.SetOutOfSquare(value);
                    }
                    break;

                case "VectorControls.NonSteeringDr":
                    NonSteeringDr nonSteeringDr = (NonSteeringDr)AxleBox.Child;

                    double v1 = OutOfSqBox.GetValue(false);
                    if (!double.IsNaN(v1))
                    {
                        nonSteeringDr.SetOutOfSquare(v1);
                    }
                    else
                    {
                        nonSteeringDr.SetOutOfSquare(value);
                    }
                    break;
                case "VectorControls.TAG":
                    break;
                default:
                    break;
            }
        }

        public void SetParallelism(bool before, double value, ValueBoxes.EnumLimitType limit, AngleUnit unit)
        {
            ParallelismBox.SetValue(before, value, limit, unit);

            // Hides the parallelism box while GetValue gives NaN for both true and false, and
            // shows it as soon as either is a number.
            if (double.IsNaN(ParallelismBox.GetValue(true)) && double.IsNaN(ParallelismBox.GetValue(false)))
                ParallelismBox.Visibility = Visibility.Hidden;
            else
                ParallelismBox.Visibility = Visibility.Visible;
        }

        public void SetReferenceAxle(bool show, string text, uint color)
        {
            // The text is converted before show is checked, so it is converted even when the band
            // stays hidden.
            string convertedText = JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(text, false);
            if (show)
            {
                // The uint is read as 0x00RRGGBB. On a little-endian machine byte 0 is the lowest,
                // so 0x00FF8000 gives red 0xFF, green 0x80 and blue 0x00, and the top byte is
                // ignored.
                byte[] colorBytes = BitConverter.GetBytes(color);
                Color lineColor = Color.FromRgb(colorBytes[2], colorBytes[1], colorBytes[0]);

                LineUp.Fill = new SolidColorBrush(lineColor);

                GridRef.Visibility = Visibility.Visible;
                TextRef.Text = convertedText;
            }
            else
            {
                GridRef.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Same as the string overload, but the text arrives as UTF-16 little-endian bytes, so 0x41
        /// 0x00 decodes to "A".
        /// </summary>
        public void SetReferenceAxle(bool show, byte[] text, uint color)
        {
            string decodedText = System.Text.Encoding.Unicode.GetString(text);
            if (show)
            {
                byte[] colorBytes = BitConverter.GetBytes(color);
                Color lineColor = Color.FromRgb(colorBytes[2], colorBytes[1], colorBytes[0]);

                LineUp.Fill = new SolidColorBrush(lineColor);

                GridRef.Visibility = Visibility.Visible;
                TextRef.Text = decodedText;
            }
            else
            {
                GridRef.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Raised with empty EventArgs from the left-button handler below; the null check skips the
        /// call when nothing is subscribed.
        /// </summary>
        public event EventHandler Click;
        private void UserControl_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (Click != null) Click(this, new EventArgs());
        }

    }
}
