/*
 * Shows one axle's drawing with measured toe and out-of-square readings in before/after value
 * boxes. AxleType builds the drawing in AxleBox and decides whether the out-of-square box is
 * visible. The Set methods then push each reading into the drawing, for the axle types that
 * support it, and into the matching value box. ViewMode chooses whether the boxes show the before
 * reading, the after reading, or both. The setters assume AxleBox.Child still matches the type and
 * Driven values in effect when AxleType was assigned.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Markup;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using JOSAM.Math;
using JOSAM.WPFUtilities;

namespace VectorControls
{
    public partial class AxleWithValues : UserControl
    {
        /// <summary>
        /// AxleType compares ints against these ordinals. An int used with AxleWithLimits means the
        /// same axle here only while both enums keep this order.
        /// </summary>
        public enum EnumAxleType
        {
            PrimarySteering = 0,
            SecondarySteering,
            NonSteering,
            TagAxle,
            IndependentPrimarySteering,
            IndependentSecondarySteering,
            IndependentNonSteering,
            IndependentTagAxle,
            NumberOfEnumAxleType
        };

        /// <summary>
        /// SetView maps these values onto ValueBoxes.ValueModeType; AfterAndBefore corresponds to
        /// BeforeAndAfter.
        /// </summary>
        public enum ViewModeEnum
        {
            AfterAndBefore,
            Before,
            After
        }

        public ViewModeEnum ViewMode
        {
            get { return _ViewMode; }
            // Setting ViewMode applies the mode to all four value boxes at once. The constructor
            // never pushes the initial AfterAndBefore value, so the boxes keep their XAML mode
            // until ViewMode is first assigned.
            set { _ViewMode = value; SetView(_ViewMode); }
        }
        ViewModeEnum _ViewMode = ViewModeEnum.AfterAndBefore;

        /// <summary>
        /// Read when AxleType is set and again by SetOutOfSquare. It must keep the value it had
        /// when AxleType was assigned, because SetOutOfSquare casts AxleBox.Child to the drawing
        /// that matches Driven, and a mismatch throws InvalidCastException.
        /// </summary>
        public bool Driven = false;
        int type = 0;

        public AxleWithValues()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Property AxleType
        /// </summary>
        public int AxleType
        {
            get
            {
                return type;
            }
            // Replaces the drawing on every assignment. Both steering types hide the out-of-square
            // box; non-steering, tag, Independent and out-of-range values show it. The fallback
            // always uses NonSteeringDr, whatever Driven holds.
            set
            {
                type = value;
                if (type == (int)EnumAxleType.PrimarySteering)
                {
                    Steering box = new Steering();
                    AxleBox.Child = box;
                    OutofSqBox.Visibility = Visibility.Hidden;
                }
                else if (type == (int)EnumAxleType.SecondarySteering)
                {
                    OtherSteering box = new OtherSteering();
                    AxleBox.Child = box;
                    OutofSqBox.Visibility = Visibility.Hidden;
                }
                else if (type == (int)EnumAxleType.NonSteering)
                {
                    if (Driven)
                    {
                        NonSteeringDr box = new NonSteeringDr();
                        AxleBox.Child = box;
                        OutofSqBox.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        NonSteering box = new NonSteering();
                        AxleBox.Child = box;
                        OutofSqBox.Visibility = Visibility.Visible;
                    }
                }
                else if (type == (int)EnumAxleType.TagAxle)
                {
                    TAG box = new TAG();
                    AxleBox.Child = box;
                    OutofSqBox.Visibility = Visibility.Visible;
                }
                else
                {
                    NonSteeringDr box = new NonSteeringDr();
                    AxleBox.Child = box;
                    OutofSqBox.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// A mode outside the three named members matches no case and leaves every box as it was.
        /// </summary>
        void SetView(ViewModeEnum mode)
        {
            switch (mode)
            {
                case ViewModeEnum.AfterAndBefore:
                    LeftToeBox.SetValueMode(ValueBoxes.ValueModeType.BeforeAndAfter);
                    RightToeBox.SetValueMode(ValueBoxes.ValueModeType.BeforeAndAfter);
                    TotalToeBox.SetValueMode(ValueBoxes.ValueModeType.BeforeAndAfter);
                    OutofSqBox.SetValueMode(ValueBoxes.ValueModeType.BeforeAndAfter);
                    break;
                case ViewModeEnum.After:
                    LeftToeBox.SetValueMode(ValueBoxes.ValueModeType.After);
                    RightToeBox.SetValueMode(ValueBoxes.ValueModeType.After);
                    TotalToeBox.SetValueMode(ValueBoxes.ValueModeType.After);
                    OutofSqBox.SetValueMode(ValueBoxes.ValueModeType.After);
                    break;
                case ViewModeEnum.Before:
                    LeftToeBox.SetValueMode(ValueBoxes.ValueModeType.Before);
                    RightToeBox.SetValueMode(ValueBoxes.ValueModeType.Before);
                    TotalToeBox.SetValueMode(ValueBoxes.ValueModeType.Before);
                    OutofSqBox.SetValueMode(ValueBoxes.ValueModeType.Before);
                    break;
            }
        }

        /// <summary>
        /// Does nothing at all, not even updating the text box, until AxleType has placed a drawing
        /// in AxleBox. Values of -1000 or less count as no reading: they show as NaN and leave the
        /// drawing untouched. For example, -1000 shows NaN, while -999.9 is drawn and shown.
        /// </summary>
        public void SetLeftToe(bool before, double value, Color? textColor = null)
        {
            if (AxleBox.Child != null)
            {
                if (value > -1000)
                {
                    // Each cast relies on AxleBox.Child being the drawing AxleType built for the
                    // current type. Non-steering and fallback types update only the text box, not
                    // the drawing.
                    if (type == (int)EnumAxleType.PrimarySteering)
                    {
                        Steering box = (Steering)AxleBox.Child;
                        box.SetLeftToe(value);
                    }
                    else if (type == (int)EnumAxleType.SecondarySteering)
                    {
                        OtherSteering box = (OtherSteering)AxleBox.Child;
                        box.SetLeftToe(value);
                    }
                    else if (type == (int)EnumAxleType.NonSteering)
                    {
                        if (Driven)
                        {
                        }
                        else
                        {
                        }
                    }
                    else if (type == (int)EnumAxleType.TagAxle)
                    {
                        TAG box = (TAG)AxleBox.Child;
                        box.SetLeftToe(value);
                    }
                    else
                    {
                    }
                    // The before flag chooses which half of the box receives the value. The unit
                    // is always degrees-and-minutes.
                    if (before)
                        LeftToeBox.SetValue(true, value, ValueBoxes.EnumLimitType.None, AngleUnit.DegreesMinutes);
                    else
                        LeftToeBox.SetValue(false, value, ValueBoxes.EnumLimitType.None, AngleUnit.DegreesMinutes);
                }
                else
                {
                    if (before)
                        LeftToeBox.SetValue(true, double.NaN, ValueBoxes.EnumLimitType.None, AngleUnit.DegreesMinutes);
                    else
                        LeftToeBox.SetValue(false, double.NaN, ValueBoxes.EnumLimitType.None, AngleUnit.DegreesMinutes);
                }
            }
        }

        /// <summary>
        /// Works like SetLeftToe for the right side: the same null-child gate, the same -1000
        /// cutoff and the same per-type drawing updates.
        /// </summary>
        public void SetRightToe(bool before, double value, Color? textColor = null)
        {
            if (AxleBox.Child != null)
            {
                if (value > -1000)
                {
                    if (type == (int)EnumAxleType.PrimarySteering)
                    {
                        Steering box = (Steering)AxleBox.Child;
                        box.SetRightToe(value);
                    }
                    else if (type == (int)EnumAxleType.SecondarySteering)
                    {
                        OtherSteering box = (OtherSteering)AxleBox.Child;
                        box.SetRightToe(value);
                    }
                    else if (type == (int)EnumAxleType.NonSteering)
                    {
                        if (Driven)
                        {
                        }
                        else
                        {
                        }
                    }
                    else if (type == (int)EnumAxleType.TagAxle)
                    {
                        TAG box = (TAG)AxleBox.Child;
                        box.SetRightToe(value);
                    }
                    else
                    {
                    }
                    if (before)
                        RightToeBox.SetValue(true, value, ValueBoxes.EnumLimitType.None, AngleUnit.DegreesMinutes);
                    else
                        RightToeBox.SetValue(false, value, ValueBoxes.EnumLimitType.None, AngleUnit.DegreesMinutes); 
                }
                else
                {
                    if (before)
                        RightToeBox.SetValue(true, double.NaN, ValueBoxes.EnumLimitType.None, AngleUnit.DegreesMinutes);
                    else
                        RightToeBox.SetValue(false, double.NaN, ValueBoxes.EnumLimitType.None, AngleUnit.DegreesMinutes);
                }
            }
        }

        /// <summary>
        /// Needs no drawing and has no -1000 cutoff, unlike the per-side setters. Any value,
        /// including NaN or a sentinel, goes straight into the total-toe box.
        /// </summary>
        public void SetTotalToe(bool before, double value, Color? textColor = null)
        {
            if (before)
                TotalToeBox.SetValue(true, value, ValueBoxes.EnumLimitType.None, AngleUnit.DegreesMinutes);
            else
                TotalToeBox.SetValue(false, value, ValueBoxes.EnumLimitType.None, AngleUnit.DegreesMinutes); 
        }

        /// <summary>
        /// Only a NonSteering axle's drawing receives the value. The text box is updated even when
        /// AxleBox.Child is null or the axle is a steering type, although steering types keep that
        /// box hidden.
        /// </summary>
        public void SetOutOfSquare(bool before, double value, Color? textColor = null)
        {
            if (AxleBox.Child != null)
            {
                if (type == (int)EnumAxleType.NonSteering)
                {
                    if (Driven)
                    {
                        NonSteeringDr box = (NonSteeringDr)AxleBox.Child;
                        box.SetOutOfSquare(value);
                    }
                    else
                    {
                        NonSteering box = (NonSteering)AxleBox.Child;
                        box.SetOutOfSquare(value);
                    }
                }
            }
            // Runs outside the child check, so an out-of-square reading is stored even before any
            // AxleType has been set.
            if (before)
                OutofSqBox.SetValue(true, value, ValueBoxes.EnumLimitType.None, AngleUnit.DegreesMinutes);
            else
                OutofSqBox.SetValue(false, value, ValueBoxes.EnumLimitType.None, AngleUnit.DegreesMinutes);

        }
    }
}
