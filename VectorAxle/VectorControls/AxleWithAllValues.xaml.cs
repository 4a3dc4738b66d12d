/*
 * A WPF user control that shows one axle's alignment readings, each as a before value and an after
 * value with a limit sign and a coloured limit panel, next to a drawing of the axle held in
 * AxleBox. Setting AxleType swaps that drawing for a new control that matches the type, shows or
 * hides whole groups of readings, and then calls ClearValues to blank every cell. Each Set...
 * method takes a raw value in millimetres per metre and turns it into text through
 * FormatAngleText; the toe and out-of-square setters also push the number into the drawing. Driven
 * has to be set before AxleType, because the drawing for a non-steering axle is chosen from it at
 * that moment and later casts depend on it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace VectorControls
{
    /// <summary>
    /// Interaction logic for AxleWithAllValues.xaml
    /// </summary>
    public partial class AxleWithAllValues : UserControl
    {
        /// <summary>
        /// Read in two places: by the AxleType setter, which only then picks NonSteeringDr over
        /// NonSteering for a NonSteering axle, and by SetOutOfSquare, which casts AxleBox.Child
        /// according to its current value. Set it before AxleType and leave it unchanged
        /// afterwards. Otherwise the cast in SetOutOfSquare names a class other than the drawing
        /// that was created and throws InvalidCastException.
        /// </summary>
        public bool Driven = false;
        /// <summary>
        /// The type field initializer has already run when this body starts, so ClearValues sees
        /// SecondarySteering. The steering-box cells are therefore left as they are, and the
        /// out-of-square limit signs are not reset.
        /// </summary>
        public AxleWithAllValues()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because every setter it calls writes to named XAML
            // elements that are null until the component is loaded. The toe, camber, caster, KPI,
            // TOOT, max-turn and total-toe cells are only blanked if AxleBox already holds a child
            // at this point.
            ClearValues();
        }

        #region ENUMS
        /// <summary>
        /// Chooses which of the before and after columns SetViewMode keeps. BeforeAndAfter gives
        /// every row of axleGrid an equal star share, while Before and After each collapse four
        /// rows of the side they hide.
        /// </summary>
        public enum EnumViewType
        {
            BeforeAndAfter, // Default
            Before,
            After,
        }
        /// <summary>
        /// The numeric values matter because the setter stores them in the int field type.
        /// SetOutOfSquare treats every value from IndependentPrimarySteering (4) upward alike, so
        /// the Independent members must stay after the four plain ones. NumberOfEnumAxleType equals
        /// the count of the members before it; if it is assigned anyway, the AxleType setter's
        /// default branch handles it like an independent axle.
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
            NumberOfEnumAxleType = 8
        }
        /// <summary>
        /// How a reading compares with its limits, turned by each Set... method into a sign and a
        /// panel colour. None blanks the sign and collapses the panel, Equal shows '=' on the
        /// goodColor shade (61, 204, 0), and Under and Over each show their own one-character sign
        /// on red.
        /// </summary>
        public enum EnumLimitType { None, Equal, Over, Under }

        #endregion

        /// <summary>
        /// Switches between showing both before and after columns or only one side. Each case first
        /// resets every row to one star, so rows zeroed by an earlier call come back, and then
        /// gives the hidden side's rows zero star height so they take no space. axleGrid must have
        /// at least 20 rows because index 19 is used; fewer throw ArgumentOutOfRangeException.
        /// </summary>
        public void SetViewMode(EnumViewType view)
        {
            // A live collection, so setting Height on its entries resizes axleGrid at once, with
            // no separate apply step.
            RowDefinitionCollection rowdef = axleGrid.RowDefinitions;
            switch (view)
            {
                case EnumViewType.BeforeAndAfter:
                    foreach (RowDefinition row in rowdef)
                    {
                        row.Height = new GridLength(1.0, GridUnitType.Star);
                    }
                    // Unlike ShowOffset and ShowOutOfSq, this makes the limit colour panels
                    // visible as well, and it does so for every axle type. Calling it after
                    // AxleType therefore brings back out-of-square widgets that the type had
                    // hidden, so the order of the two calls decides what the user sees.
                    OffsetBefore.Visibility = System.Windows.Visibility.Visible;
                    OffsetAfter.Visibility = System.Windows.Visibility.Visible;
                    OffsetBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                    OffsetBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                    OffsetAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                    OffsetAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                    OffsetBeforeBox.Visibility = System.Windows.Visibility.Visible;
                    OffsetAfterBox.Visibility = System.Windows.Visibility.Visible;

                    // The out-of-square group is shown in full here even for primary and secondary
                    // steering axles, whose AxleType setup collapsed it through
                    // ShowOutOfSq(false).
                    OutofSqBefore.Visibility = System.Windows.Visibility.Visible;
                    OutofSqAfter.Visibility = System.Windows.Visibility.Visible;
                    OutofSqBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                    OutOfSqBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                    OutofSqAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                    OutOfSqAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                    OutOfSqBeforeBox.Visibility = System.Windows.Visibility.Visible;
                    OutOfSqAfterBox.Visibility = System.Windows.Visibility.Visible;
                    break;
                case EnumViewType.Before:
                    foreach (RowDefinition row in rowdef)
                    {
                        row.Height = new GridLength(1.0, GridUnitType.Star);
                    }
                    // Before mode zeroes rows 2, 3, 6 and 19, and the After case zeroes 0, 1, 5
                    // and 18, so no row is zeroed by both modes. Rows 18 and 19 are also written
                    // by RemoveTurnAnglesRow, and whichever of the two methods runs last decides
                    // their height.
                    rowdef[2].Height = new GridLength(0.0, GridUnitType.Star);
                    rowdef[3].Height = new GridLength(0.0, GridUnitType.Star);
                    rowdef[6].Height = new GridLength(0.0, GridUnitType.Star);
                    rowdef[19].Height = new GridLength(0.0, GridUnitType.Star);

                    // Only the before-side offset and out-of-square elements stay visible. Their
                    // after twins are Collapsed, which in WPF removes them from layout as well as
                    // hiding them.
                    OffsetBefore.Visibility = System.Windows.Visibility.Visible;
                    OffsetAfter.Visibility = System.Windows.Visibility.Collapsed;
                    OffsetBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                    OffsetBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                    OffsetAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    OffsetAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                    OffsetBeforeBox.Visibility = System.Windows.Visibility.Visible;
                    OffsetAfterBox.Visibility = System.Windows.Visibility.Collapsed;

                    OutofSqBefore.Visibility = System.Windows.Visibility.Visible;
                    OutofSqAfter.Visibility = System.Windows.Visibility.Collapsed;
                    OutofSqBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                    OutOfSqBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                    OutofSqAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    OutOfSqAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                    OutOfSqBeforeBox.Visibility = System.Windows.Visibility.Visible;
                    OutOfSqAfterBox.Visibility = System.Windows.Visibility.Collapsed;
                    break;
                case EnumViewType.After:
                    foreach (RowDefinition row in rowdef)
                    {
                        row.Height = new GridLength(1.0, GridUnitType.Star);
                    }
                    // The mirror image of the Before case: here the before-side rows lose their
                    // height. Other readings such as toe or camber are hidden only through these
                    // row heights, since this method changes Visibility just for the offset and
                    // out-of-square elements.
                    rowdef[0].Height = new GridLength(0.0, GridUnitType.Star);
                    rowdef[1].Height = new GridLength(0.0, GridUnitType.Star);
                    rowdef[5].Height = new GridLength(0.0, GridUnitType.Star);
                    rowdef[18].Height = new GridLength(0.0, GridUnitType.Star);

                    OffsetBefore.Visibility = System.Windows.Visibility.Collapsed;
                    OffsetAfter.Visibility = System.Windows.Visibility.Visible;
                    OffsetBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    OffsetBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                    OffsetAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                    OffsetAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                    OffsetBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                    OffsetAfterBox.Visibility = System.Windows.Visibility.Visible;


                    // The after-side out-of-square cells stay visible and their before twins
                    // collapse, matching the offset group above, so both groups always show the
                    // same side after this call.
                    OutofSqBefore.Visibility = System.Windows.Visibility.Collapsed;
                    OutofSqAfter.Visibility = System.Windows.Visibility.Visible;
                    OutofSqBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    OutOfSqBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                    OutofSqAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                    OutOfSqAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                    OutOfSqBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                    OutOfSqAfterBox.Visibility = System.Windows.Visibility.Visible;
                    break;
            }
        }
        
        #region AXLE PROPERTIES
        /// <summary>
        /// Kept even when the axle is not a primary steering axle, so that a later AxleType =
        /// PrimarySteering can still apply the mirroring from it.
        /// </summary>
        bool _RightSteer = false;
        /// <summary>
        /// Setting this property only changes the display when type is already PrimarySteering. For
        /// any other type the flag is stored and waits for the AxleType setter, which applies it
        /// when the type becomes primary.
        /// </summary>
        public bool RightSteer
        {
            get
            {
                return _RightSteer;
            }
            set
            {
                _RightSteer = value;
                // Only the primary steering drawing is mirrored; secondary steering and other
                // drawings ignore this flag.
                if (type == (int)EnumAxleType.PrimarySteering)
                {
                    if (value)
                    {
                        // An X scale of -1 mirrors the drawing left to right. The origin of (0.5,
                        // 0.5) flips it about its centre, so it stays in place instead of swinging
                        // around its left edge.
                        ScaleTransform rotate = new ScaleTransform(-1, 1);
                        AxleBox.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
                        AxleBox.RenderTransform = rotate;
                        // For right-hand steer the eight steering-box widgets move left. The limit
                        // colour panels and sign view boxes go to column 33, and the value boxes
                        // and value view boxes go to column 35, two columns to their right. This
                        // keeps the steering box on the same side as the mirrored drawing shows
                        // it.
                        Grid.SetColumn(SteeringBoxAfterLimitColor, 33);
                        Grid.SetColumn(SteeringBoxBeforeLimitColor, 33);
                        Grid.SetColumn(SteeringBoxBeforeBox, 35);
                        Grid.SetColumn(SteeringBoxAfterBox, 35);
                        Grid.SetColumn(SteeringBoxBeforeLimitSignViewBox, 33);
                        Grid.SetColumn(SteeringBoxAfterLimitSignViewBox, 33);
                        Grid.SetColumn(SteeringBoxBeforeViewBox, 35);
                        Grid.SetColumn(SteeringBoxAfterViewBox, 35);
                    }
                    else
                    {
                        // A scale of (1, 1) is the identity, so this branch undoes an earlier
                        // mirror. It also returns the widgets to columns 38 and 40, keeping the
                        // same two-column spacing between sign and value.
                        ScaleTransform rotate = new ScaleTransform(1, 1);
                        AxleBox.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
                        AxleBox.RenderTransform = rotate;
                        Grid.SetColumn(SteeringBoxAfterLimitColor, 38);
                        Grid.SetColumn(SteeringBoxBeforeLimitColor, 38);
                        Grid.SetColumn(SteeringBoxBeforeBox, 40);
                        Grid.SetColumn(SteeringBoxAfterBox, 40);
                        Grid.SetColumn(SteeringBoxBeforeLimitSignViewBox, 38);
                        Grid.SetColumn(SteeringBoxAfterLimitSignViewBox, 38);
                        Grid.SetColumn(SteeringBoxBeforeViewBox, 40);
                        Grid.SetColumn(SteeringBoxAfterViewBox, 40);
                    }
                }
            }
        }

        /// <summary>
        /// Holds the axle type as an int; most Set... methods and the AxleType setter test it. It
        /// starts as SecondarySteering, so until AxleType is set the control behaves as a secondary
        /// steering axle even though this class has not put a drawing into AxleBox.
        /// </summary>
        int type = (int)EnumAxleType.SecondarySteering;

        /// <summary>
        /// Setting the type rebuilds the control in four steps: mirroring and steering-box columns,
        /// a fresh drawing in AxleBox, the visible reading groups, and finally ClearValues.
        /// ClearValues reads both type and AxleBox.Child, so it has to run after both are updated.
        /// Assigning the same type again still creates a new drawing and wipes every reading.
        /// </summary>
        public EnumAxleType AxleType
        {
            get { return (EnumAxleType)type; }
            set 
            {
                // Stored first because the rest of this setter, the Show helpers' callers and
                // ClearValues all read the field type, not the incoming value.
                type = (int)value;
                // Mirroring applies only when the stored RightSteer flag is set and the new type
                // is PrimarySteering. Every other combination takes the else branch, which resets
                // the transform and columns, so switching a right-steer primary axle to another
                // type undoes the flip.
                if (_RightSteer && type == (int)EnumAxleType.PrimarySteering)
                {
                    ScaleTransform rotate = new ScaleTransform(-1, 1);
                    AxleBox.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
                    AxleBox.RenderTransform = rotate;
                    Grid.SetColumn(SteeringBoxAfterLimitColor, 33);
                    Grid.SetColumn(SteeringBoxBeforeLimitColor, 33);
                    Grid.SetColumn(SteeringBoxBeforeBox, 35);
                    Grid.SetColumn(SteeringBoxAfterBox, 35);
                    Grid.SetColumn(SteeringBoxBeforeLimitSignViewBox, 33);
                    Grid.SetColumn(SteeringBoxAfterLimitSignViewBox, 33);
                    Grid.SetColumn(SteeringBoxBeforeViewBox, 35);
                    Grid.SetColumn(SteeringBoxAfterViewBox, 35);
                }
                else
                {
                    ScaleTransform rotate = new ScaleTransform(1, 1);
                    AxleBox.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
                    AxleBox.RenderTransform = rotate;
                    Grid.SetColumn(SteeringBoxAfterLimitColor, 38);
                    Grid.SetColumn(SteeringBoxBeforeLimitColor, 38);
                    Grid.SetColumn(SteeringBoxBeforeBox, 40);
                    Grid.SetColumn(SteeringBoxAfterBox, 40);
                    Grid.SetColumn(SteeringBoxBeforeLimitSignViewBox, 38);
                    Grid.SetColumn(SteeringBoxAfterLimitSignViewBox, 38);
                    Grid.SetColumn(SteeringBoxBeforeViewBox, 40);
                    Grid.SetColumn(SteeringBoxAfterViewBox, 40);
                }
                // Each case puts a new drawing into AxleBox.Child, replacing the previous one, and
                // chooses which groups show. The toe and out-of-square setters later cast
                // AxleBox.Child to the class chosen here, so these cases and those casts must stay
                // in step.
                switch (type)
                {
                    case (int)EnumAxleType.PrimarySteering: // Primary Steeering
                        // A new Steering instance each time, so any toe already drawn on the old
                        // drawing is gone; ClearValues at the end blanks the matching text.
                        Steering s = new Steering();
                        AxleBox.Child = s;
                        // A primary steering axle shows turn angles and the steering box but no
                        // out-of-square. It is the one type that shows SteeringboxBorder, and
                        // SetSteeringBox writes values only for this type.
                        ShowOutOfSq(false);
                        ShowTurnAngles(true);
                        ShowSteeringBox(true);
                        SteeringboxBorder.Visibility = System.Windows.Visibility.Visible;
                        break;
                    case (int)EnumAxleType.SecondarySteering: // Secondary Steering
                        // Secondary steering gets the turn-angle group but neither steering box
                        // nor out-of-square, so SetSteeringBox and the out-of-square limit signs
                        // do nothing for it.
                        OtherSteering os = new OtherSteering();
                        AxleBox.Child = os;
                        ShowOutOfSq(false);
                        ShowTurnAngles(true);
                        ShowSteeringBox(false);
                        SteeringboxBorder.Visibility = System.Windows.Visibility.Collapsed;
                        break;
                    case (int)EnumAxleType.NonSteering: // Non Steering
                        // Driven is read only at this moment. With Driven true a NonSteering axle
                        // gets NonSteeringDr, and SetOutOfSquare later casts to NonSteeringDr as
                        // long as Driven is still true; with false both use NonSteering.
                        if (Driven)
                        {
                            NonSteeringDr nonSteering = new NonSteeringDr();
                            AxleBox.Child = nonSteering;
                        }
                        else
                        {
                            NonSteering nonSteering = new NonSteering();
                            AxleBox.Child = nonSteering;
                        }
                        // Non-steering axles hide the turn-angle group, including caster and KPI,
                        // and show out-of-square in its place.
                        ShowTurnAngles(false);
                        ShowOutOfSq(true);
                        ShowSteeringBox(false);
                        SteeringboxBorder.Visibility = System.Windows.Visibility.Collapsed;
                        break;
                    case (int)EnumAxleType.TagAxle: // Tag Axle
                        // A tag axle is the only type that shows both out-of-square and the
                        // turn-angle group. Its TAG drawing takes toe values but no out-of-square.
                        TAG tag = new TAG();
                        AxleBox.Child = tag;
                        ShowOutOfSq(true);
                        ShowTurnAngles(true);
                        ShowSteeringBox(false);
                        SteeringboxBorder.Visibility = System.Windows.Visibility.Collapsed;
                        break;
                    // Reached by the four Independent types and by NumberOfEnumAxleType. All of
                    // them get NonSteeringDr regardless of Driven, the same class that
                    // SetOutOfSquare's default branch casts to.
                    default:
                        // The idependents
                        NonSteeringDr INon = new NonSteeringDr();
                        AxleBox.Child = INon;
                        ShowOutOfSq(true);
                        ShowTurnAngles(false);
                        ShowSteeringBox(false);
                        SteeringboxBorder.Visibility = System.Windows.Visibility.Collapsed;
                        break;
                }
                // Blanks every reading for the new type, so values, signs and coloured panels from
                // the previous type do not remain in groups that are now shown. It has to stay the
                // last step because what it clears depends on the type and drawing set above.
                ClearValues();
            }
        }

        /// <summary>
        /// Shows or hides the out-of-square group. On show, values and signs appear, but the limit
        /// colour panels stay collapsed until SetOutOfSquare is given a limit other than None. It
        /// is called from the AxleType setter.
        /// </summary>
        private void ShowOutOfSq(bool show)
        {
            if (show)
            {
                OutofSqBefore.Visibility = System.Windows.Visibility.Visible;
                OutofSqAfter.Visibility = System.Windows.Visibility.Visible;
                // Left collapsed on purpose: a panel with no limit result would show an empty
                // coloured block. The matching setter makes it visible together with a fresh
                // background.
                OutofSqAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;

                OutOfSqAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                OutofSqBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;

                OutOfSqBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                OutOfSqBeforeBox.Visibility = System.Windows.Visibility.Visible;
                OutOfSqAfterBox.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Hiding collapses every element of the group, including the boxes, so the columns
                // they occupied lose their width if nothing else is in them.
                OutofSqBefore.Visibility = System.Windows.Visibility.Collapsed;
                OutofSqAfter.Visibility = System.Windows.Visibility.Collapsed;
                OutofSqAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                OutOfSqAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                OutofSqBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                OutOfSqBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                OutOfSqBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                OutOfSqAfterBox.Visibility = System.Windows.Visibility.Collapsed;
            }

        }
        /// <summary>
        /// Same show/hide pattern for the steering-box group. The SteeringboxBorder frame around it
        /// is toggled separately by the AxleType setter, so the two calls must agree.
        /// </summary>
        private void ShowSteeringBox(bool show)
        {
            if (show)
            {
                SteeringBoxBefore.Visibility = System.Windows.Visibility.Visible;
                SteeringBoxAfter.Visibility = System.Windows.Visibility.Visible;

                // As with the other groups, the colour panels stay collapsed on show and are
                // revealed only by SetSteeringBox with a limit other than None.
                SteeringBoxAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                SteeringBoxAfterLimitSign.Visibility = System.Windows.Visibility.Visible;

                SteeringBoxBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                SteeringBoxBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;

                SteeringBoxBefore.Visibility = System.Windows.Visibility.Visible;
                SteeringBoxAfter.Visibility = System.Windows.Visibility.Visible;

                SteeringBoxBeforeBox.Visibility = System.Windows.Visibility.Visible;
                SteeringBoxAfterBox.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                SteeringBoxBefore.Visibility = System.Windows.Visibility.Collapsed;
                SteeringBoxAfter.Visibility = System.Windows.Visibility.Collapsed;

                SteeringBoxAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                SteeringBoxAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;

                SteeringBoxBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                SteeringBoxBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;

                SteeringBoxBefore.Visibility = System.Windows.Visibility.Collapsed;
                SteeringBoxAfter.Visibility = System.Windows.Visibility.Collapsed;

                SteeringBoxBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                SteeringBoxAfterBox.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Public switch for the offset group, which the AxleType setter never touches, so callers
        /// decide it independently of the type. It also toggles the outer OffsetBox. Showing leaves
        /// the limit colour panels collapsed until SetOffset reports a limit.
        /// </summary>
        public void ShowOffset(bool show)
        {
            if (show)
            {
                OffsetBefore.Visibility = System.Windows.Visibility.Visible;
                OffsetAfter.Visibility = System.Windows.Visibility.Visible;
                OffsetAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                OffsetAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                OffsetBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                OffsetBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                OffsetBefore.Visibility = System.Windows.Visibility.Visible;
                OffsetAfter.Visibility = System.Windows.Visibility.Visible;
                OffsetBeforeBox.Visibility = System.Windows.Visibility.Visible;
                OffsetAfterBox.Visibility = System.Windows.Visibility.Visible;
                // OffsetBox is the frame around the whole group, so hiding it together with its
                // cells leaves no empty frame behind.
                OffsetBox.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                OffsetBefore.Visibility = System.Windows.Visibility.Collapsed;
                OffsetAfter.Visibility = System.Windows.Visibility.Collapsed;
                OffsetAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                OffsetAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                OffsetBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                OffsetBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                OffsetBefore.Visibility = System.Windows.Visibility.Collapsed;
                OffsetAfter.Visibility = System.Windows.Visibility.Collapsed;
                OffsetBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                OffsetAfterBox.Visibility = System.Windows.Visibility.Collapsed;
                OffsetBox.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Public switch for the parallelism group, following the same rules as ShowOffset. No axle
        /// type turns it on or off by itself, so it keeps whatever state the caller last set even
        /// across AxleType changes.
        /// </summary>
        public void ShowParallelism(bool show)
        {
            if (show)
            {
                ParallelismBefore.Visibility = System.Windows.Visibility.Visible;
                ParallelismAfter.Visibility = System.Windows.Visibility.Visible;
                ParallelismAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                ParallelismAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                ParallelismBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                ParallelismBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                ParallelismBefore.Visibility = System.Windows.Visibility.Visible;
                ParallelismAfter.Visibility = System.Windows.Visibility.Visible;
                ParallelismBeforeBox.Visibility = System.Windows.Visibility.Visible;
                ParallelismAfterBox.Visibility = System.Windows.Visibility.Visible;
                // The outer ParallelismBox frame goes with its cells, as OffsetBox does in
                // ShowOffset.
                ParallelismBox.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                ParallelismBefore.Visibility = System.Windows.Visibility.Collapsed;
                ParallelismAfter.Visibility = System.Windows.Visibility.Collapsed;
                ParallelismAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                ParallelismAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                ParallelismBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                ParallelismBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                ParallelismBefore.Visibility = System.Windows.Visibility.Collapsed;
                ParallelismAfter.Visibility = System.Windows.Visibility.Collapsed;
                ParallelismBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                ParallelismAfterBox.Visibility = System.Windows.Visibility.Collapsed;
                ParallelismBox.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Public switch for the twinsteer group, with the same pattern and independence from
        /// AxleType as ShowOffset and ShowParallelism.
        /// </summary>
        public void ShowTwinsteer(bool show)
        {
            if (show)
            {
                TwinsteerBefore.Visibility = System.Windows.Visibility.Visible;
                TwinsteerAfter.Visibility = System.Windows.Visibility.Visible;
                TwinsteerAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                TwinsteerAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                TwinsteerBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                TwinsteerBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                TwinsteerBefore.Visibility = System.Windows.Visibility.Visible;
                TwinsteerAfter.Visibility = System.Windows.Visibility.Visible;
                TwinsteerBeforeBox.Visibility = System.Windows.Visibility.Visible;
                TwinsteerAfterBox.Visibility = System.Windows.Visibility.Visible;
                // TwinsteerBox frames the group and is shown or hidden together with its cells.
                TwinsteerBox.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                TwinsteerBefore.Visibility = System.Windows.Visibility.Collapsed;
                TwinsteerAfter.Visibility = System.Windows.Visibility.Collapsed;
                TwinsteerAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                TwinsteerAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                TwinsteerBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                TwinsteerBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                TwinsteerBefore.Visibility = System.Windows.Visibility.Collapsed;
                TwinsteerAfter.Visibility = System.Windows.Visibility.Collapsed;
                TwinsteerBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                TwinsteerAfterBox.Visibility = System.Windows.Visibility.Collapsed;
                TwinsteerBox.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Toggles the max-turn, KPI, caster and TOOT groups of both wheels together, by Visibility
        /// only. The grid rows they sit in keep their height; RemoveTurnAnglesRow changes both. The
        /// AxleType setter turns the groups on for primary, secondary and tag axles and off for the
        /// others.
        /// </summary>
        public void ShowTurnAngles(bool show)
        {
            if (show)
            {
                // Each of the eight sub-groups has an outer box, a before and after value, a sign
                // and a colour panel per side, and a box per side; all of them are switched so no
                // part of a sub-group is left behind.
                LeftMaxBox.Visibility = System.Windows.Visibility.Visible;
                LeftMaxTurnBefore.Visibility = System.Windows.Visibility.Visible;
                LeftMaxTurnAfter.Visibility = System.Windows.Visibility.Visible;
                LeftMaxTurnBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftMaxTurnBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                LeftMaxTurnAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftMaxTurnAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                LeftMaxTurnBeforeBox.Visibility = System.Windows.Visibility.Visible;
                LeftMaxTurnAfterBox.Visibility = System.Windows.Visibility.Visible;
                LeftKPIBox.Visibility = System.Windows.Visibility.Visible;
                LeftKPIBefore.Visibility = System.Windows.Visibility.Visible;
                LeftKPIAfter.Visibility = System.Windows.Visibility.Visible;
                LeftKPIBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftKPIBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                LeftKPIAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftKPIAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                LeftKPIBeforeBox.Visibility = System.Windows.Visibility.Visible;
                LeftKPIAfterBox.Visibility = System.Windows.Visibility.Visible;
                LeftCasterBox.Visibility = System.Windows.Visibility.Visible;
                LeftCasterBefore.Visibility = System.Windows.Visibility.Visible;
                LeftCasterAfter.Visibility = System.Windows.Visibility.Visible;
                LeftCasterBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftCasterBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                LeftCasterAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftCasterAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                LeftCasterBeforeBox.Visibility = System.Windows.Visibility.Visible;
                LeftCasterAfterBox.Visibility = System.Windows.Visibility.Visible;
                LeftTOOTBox.Visibility = System.Windows.Visibility.Visible;
                LeftTOOTBefore.Visibility = System.Windows.Visibility.Visible;
                LeftTOOTAfter.Visibility = System.Windows.Visibility.Visible;
                LeftTOOTBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                LeftTOOTBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                LeftTOOTAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                LeftTOOTAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                LeftTOOTBeforeBox.Visibility = System.Windows.Visibility.Visible;
                LeftTOOTAfterBox.Visibility = System.Windows.Visibility.Visible;

                RightMaxBox.Visibility = System.Windows.Visibility.Visible;
                RightMaxTurnBefore.Visibility = System.Windows.Visibility.Visible;
                RightMaxTurnAfter.Visibility = System.Windows.Visibility.Visible;
                RightMaxTurnBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                RightMaxTurnBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                RightMaxTurnAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                RightMaxTurnAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                RightMaxTurnBeforeBox.Visibility = System.Windows.Visibility.Visible;
                RightMaxTurnAfterBox.Visibility = System.Windows.Visibility.Visible;
                RightKPIBox.Visibility = System.Windows.Visibility.Visible;
                RightKPIBefore.Visibility = System.Windows.Visibility.Visible;
                RightKPIAfter.Visibility = System.Windows.Visibility.Visible;
                RightKPIBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                RightKPIBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                RightKPIAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                RightKPIAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                RightKPIBeforeBox.Visibility = System.Windows.Visibility.Visible;
                RightKPIAfterBox.Visibility = System.Windows.Visibility.Visible;
                RightCasterBox.Visibility = System.Windows.Visibility.Visible;
                RightCasterBefore.Visibility = System.Windows.Visibility.Visible;
                RightCasterAfter.Visibility = System.Windows.Visibility.Visible;
                RightCasterBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                RightCasterBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                RightCasterAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                RightCasterAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                RightCasterBeforeBox.Visibility = System.Windows.Visibility.Visible;
                RightCasterAfterBox.Visibility = System.Windows.Visibility.Visible;
                RightTOOTBox.Visibility = System.Windows.Visibility.Visible;
                RightTOOTBefore.Visibility = System.Windows.Visibility.Visible;
                RightTOOTAfter.Visibility = System.Windows.Visibility.Visible;
                RightTOOTBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                RightTOOTBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                RightTOOTAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                RightTOOTAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                RightTOOTBeforeBox.Visibility = System.Windows.Visibility.Visible;
                RightTOOTAfterBox.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Hiding collapses every element of all eight sub-groups. Their rows still take
                // space, which is why RemoveTurnAnglesRow also exists.
                LeftMaxBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftMaxTurnBefore.Visibility = System.Windows.Visibility.Collapsed;
                LeftMaxTurnAfter.Visibility = System.Windows.Visibility.Collapsed;
                LeftMaxTurnBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftMaxTurnBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                LeftMaxTurnAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftMaxTurnAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                LeftMaxTurnBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftMaxTurnAfterBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftKPIBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftKPIBefore.Visibility = System.Windows.Visibility.Collapsed;
                LeftKPIAfter.Visibility = System.Windows.Visibility.Collapsed;
                LeftKPIBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftKPIBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                LeftKPIAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftKPIAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                LeftKPIBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftKPIAfterBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftCasterBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftCasterBefore.Visibility = System.Windows.Visibility.Collapsed;
                LeftCasterAfter.Visibility = System.Windows.Visibility.Collapsed;
                LeftCasterBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftCasterBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                LeftCasterAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftCasterAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                LeftCasterBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftCasterAfterBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftTOOTBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftTOOTBefore.Visibility = System.Windows.Visibility.Collapsed;
                LeftTOOTAfter.Visibility = System.Windows.Visibility.Collapsed;
                LeftTOOTBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftTOOTBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                LeftTOOTAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftTOOTAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                LeftTOOTBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftTOOTAfterBox.Visibility = System.Windows.Visibility.Collapsed;

                RightMaxBox.Visibility = System.Windows.Visibility.Collapsed;
                RightMaxTurnBefore.Visibility = System.Windows.Visibility.Collapsed;
                RightMaxTurnAfter.Visibility = System.Windows.Visibility.Collapsed;
                RightMaxTurnBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                RightMaxTurnBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                RightMaxTurnAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                RightMaxTurnAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                RightMaxTurnBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                RightMaxTurnAfterBox.Visibility = System.Windows.Visibility.Collapsed;
                RightKPIBox.Visibility = System.Windows.Visibility.Collapsed;
                RightKPIBefore.Visibility = System.Windows.Visibility.Collapsed;
                RightKPIAfter.Visibility = System.Windows.Visibility.Collapsed;
                RightKPIBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                RightKPIBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                RightKPIAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                RightKPIAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                RightKPIBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                RightKPIAfterBox.Visibility = System.Windows.Visibility.Collapsed;
                RightCasterBox.Visibility = System.Windows.Visibility.Collapsed;
                RightCasterBefore.Visibility = System.Windows.Visibility.Collapsed;
                RightCasterAfter.Visibility = System.Windows.Visibility.Collapsed;
                RightCasterBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                RightCasterBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                RightCasterAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                RightCasterAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                RightCasterBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                RightCasterAfterBox.Visibility = System.Windows.Visibility.Collapsed;
                RightTOOTBox.Visibility = System.Windows.Visibility.Collapsed;
                RightTOOTBefore.Visibility = System.Windows.Visibility.Collapsed;
                RightTOOTAfter.Visibility = System.Windows.Visibility.Collapsed;
                RightTOOTBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                RightTOOTBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                RightTOOTAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                RightTOOTAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                RightTOOTBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                RightTOOTAfterBox.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Passing true restores the turn-angle area and false removes it. Rows 15 to 19 of
        /// axleGrid get one star each or zero, and the same widgets as in ShowTurnAngles are shown
        /// or collapsed. Unlike ShowTurnAngles, showing also makes every limit colour panel
        /// visible. The grid needs at least 20 rows.
        /// </summary>
        public void RemoveTurnAnglesRow(bool show)
        {
            if (show)
            {
                RowDefinitionCollection rowdef = axleGrid.RowDefinitions;
                // Rows 18 and 19 are also zeroed by SetViewMode's After and Before modes.
                // Restoring them here overrides that, so SetViewMode has to be called after this
                // method if a one-sided view should remain.
                rowdef[15].Height = new GridLength(1.0, GridUnitType.Star);
                rowdef[16].Height = new GridLength(1.0, GridUnitType.Star);
                rowdef[17].Height = new GridLength(1.0, GridUnitType.Star);
                rowdef[18].Height = new GridLength(1.0, GridUnitType.Star);
                rowdef[19].Height = new GridLength(1.0, GridUnitType.Star);
                // The colour panels shown here carry whatever background the setters last gave
                // them, or none if no limit has been set since ClearValues.
                LeftMaxBox.Visibility = System.Windows.Visibility.Visible;
                LeftMaxTurnBefore.Visibility = System.Windows.Visibility.Visible;
                LeftMaxTurnAfter.Visibility = System.Windows.Visibility.Visible;
                LeftMaxTurnBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                LeftMaxTurnBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                LeftMaxTurnAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                LeftMaxTurnAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                LeftMaxTurnBeforeBox.Visibility = System.Windows.Visibility.Visible;
                LeftMaxTurnAfterBox.Visibility = System.Windows.Visibility.Visible;
                LeftKPIBox.Visibility = System.Windows.Visibility.Visible;
                LeftKPIBefore.Visibility = System.Windows.Visibility.Visible;
                LeftKPIAfter.Visibility = System.Windows.Visibility.Visible;
                LeftKPIBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                LeftKPIBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                LeftKPIAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                LeftKPIAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                LeftKPIBeforeBox.Visibility = System.Windows.Visibility.Visible;
                LeftKPIAfterBox.Visibility = System.Windows.Visibility.Visible;
                LeftCasterBox.Visibility = System.Windows.Visibility.Visible;
                LeftCasterBefore.Visibility = System.Windows.Visibility.Visible;
                LeftCasterAfter.Visibility = System.Windows.Visibility.Visible;
                LeftCasterBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                LeftCasterBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                LeftCasterAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                LeftCasterAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                LeftCasterBeforeBox.Visibility = System.Windows.Visibility.Visible;
                LeftCasterAfterBox.Visibility = System.Windows.Visibility.Visible;
                LeftTOOTBox.Visibility = System.Windows.Visibility.Visible;
                LeftTOOTBefore.Visibility = System.Windows.Visibility.Visible;
                LeftTOOTAfter.Visibility = System.Windows.Visibility.Visible;
                LeftTOOTBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                LeftTOOTBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                LeftTOOTAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                LeftTOOTAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                LeftTOOTBeforeBox.Visibility = System.Windows.Visibility.Visible;
                LeftTOOTAfterBox.Visibility = System.Windows.Visibility.Visible;

                RightMaxBox.Visibility = System.Windows.Visibility.Visible;
                RightMaxTurnBefore.Visibility = System.Windows.Visibility.Visible;
                RightMaxTurnAfter.Visibility = System.Windows.Visibility.Visible;
                RightMaxTurnBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                RightMaxTurnBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                RightMaxTurnAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                RightMaxTurnAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                RightMaxTurnBeforeBox.Visibility = System.Windows.Visibility.Visible;
                RightMaxTurnAfterBox.Visibility = System.Windows.Visibility.Visible;
                RightKPIBox.Visibility = System.Windows.Visibility.Visible;
                RightKPIBefore.Visibility = System.Windows.Visibility.Visible;
                RightKPIAfter.Visibility = System.Windows.Visibility.Visible;
                RightKPIBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                RightKPIBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                RightKPIAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                RightKPIAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                RightKPIBeforeBox.Visibility = System.Windows.Visibility.Visible;
                RightKPIAfterBox.Visibility = System.Windows.Visibility.Visible;
                RightCasterBox.Visibility = System.Windows.Visibility.Visible;
                RightCasterBefore.Visibility = System.Windows.Visibility.Visible;
                RightCasterAfter.Visibility = System.Windows.Visibility.Visible;
                RightCasterBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                RightCasterBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                RightCasterAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                RightCasterAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                RightCasterBeforeBox.Visibility = System.Windows.Visibility.Visible;
                RightCasterAfterBox.Visibility = System.Windows.Visibility.Visible;
                RightTOOTBox.Visibility = System.Windows.Visibility.Visible;
                RightTOOTBefore.Visibility = System.Windows.Visibility.Visible;
                RightTOOTAfter.Visibility = System.Windows.Visibility.Visible;
                RightTOOTBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                RightTOOTBeforeLimitSign.Visibility = System.Windows.Visibility.Visible;
                RightTOOTAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                RightTOOTAfterLimitSign.Visibility = System.Windows.Visibility.Visible;
                RightTOOTBeforeBox.Visibility = System.Windows.Visibility.Visible;
                RightTOOTAfterBox.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Zero-star rows take no space, so the lower part of the grid closes up instead of
                // leaving blank rows. The widgets are collapsed as well, so nothing is drawn in
                // the zero-height rows.
                RowDefinitionCollection rowdef = axleGrid.RowDefinitions;
                rowdef[15].Height = new GridLength(0.0, GridUnitType.Star);
                rowdef[16].Height = new GridLength(0.0, GridUnitType.Star);
                rowdef[17].Height = new GridLength(0.0, GridUnitType.Star);
                rowdef[18].Height = new GridLength(0.0, GridUnitType.Star);
                rowdef[19].Height = new GridLength(0.0, GridUnitType.Star);

                LeftMaxBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftMaxTurnBefore.Visibility = System.Windows.Visibility.Collapsed;
                LeftMaxTurnAfter.Visibility = System.Windows.Visibility.Collapsed;
                LeftMaxTurnBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftMaxTurnBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                LeftMaxTurnAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftMaxTurnAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                LeftMaxTurnBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftMaxTurnAfterBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftKPIBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftKPIBefore.Visibility = System.Windows.Visibility.Collapsed;
                LeftKPIAfter.Visibility = System.Windows.Visibility.Collapsed;
                LeftKPIBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftKPIBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                LeftKPIAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftKPIAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                LeftKPIBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftKPIAfterBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftCasterBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftCasterBefore.Visibility = System.Windows.Visibility.Collapsed;
                LeftCasterAfter.Visibility = System.Windows.Visibility.Collapsed;
                LeftCasterBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftCasterBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                LeftCasterAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftCasterAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                LeftCasterBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftCasterAfterBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftTOOTBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftTOOTBefore.Visibility = System.Windows.Visibility.Collapsed;
                LeftTOOTAfter.Visibility = System.Windows.Visibility.Collapsed;
                LeftTOOTBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftTOOTBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                LeftTOOTAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                LeftTOOTAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                LeftTOOTBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                LeftTOOTAfterBox.Visibility = System.Windows.Visibility.Collapsed;

                RightMaxBox.Visibility = System.Windows.Visibility.Collapsed;
                RightMaxTurnBefore.Visibility = System.Windows.Visibility.Collapsed;
                RightMaxTurnAfter.Visibility = System.Windows.Visibility.Collapsed;

                RightMaxTurnBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                RightMaxTurnBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                RightMaxTurnAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                RightMaxTurnAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                RightMaxTurnBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                RightMaxTurnAfterBox.Visibility = System.Windows.Visibility.Collapsed;
                RightKPIBox.Visibility = System.Windows.Visibility.Collapsed;

                RightKPIBefore.Visibility = System.Windows.Visibility.Collapsed;
                RightKPIAfter.Visibility = System.Windows.Visibility.Collapsed;
                RightKPIBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                RightKPIBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                RightKPIAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                RightKPIAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                RightKPIBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                RightKPIAfterBox.Visibility = System.Windows.Visibility.Collapsed;
                RightCasterBox.Visibility = System.Windows.Visibility.Collapsed;
                RightCasterBefore.Visibility = System.Windows.Visibility.Collapsed;
                RightCasterAfter.Visibility = System.Windows.Visibility.Collapsed;
                RightCasterBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                RightCasterBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                RightCasterAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                RightCasterAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                RightCasterBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                RightCasterAfterBox.Visibility = System.Windows.Visibility.Collapsed;
                RightTOOTBox.Visibility = System.Windows.Visibility.Collapsed;
                RightTOOTBefore.Visibility = System.Windows.Visibility.Collapsed;
                RightTOOTAfter.Visibility = System.Windows.Visibility.Collapsed;
                RightTOOTBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                RightTOOTBeforeLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                RightTOOTAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                RightTOOTAfterLimitSign.Visibility = System.Windows.Visibility.Collapsed;
                RightTOOTBeforeBox.Visibility = System.Windows.Visibility.Collapsed;
                RightTOOTAfterBox.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        
        /// <summary>
        /// Updates one left toe cell and, for steering and tag axles, the drawing. The limit switch
        /// runs first, even when the value is later ignored. Then, only if a drawing is present, a
        /// value above -1000 that is not NaN is formatted into the chosen cell, and anything else
        /// blanks it. ClearValues relies on this by passing -10000.
        /// </summary>
        public void SetLeftToe(bool before, double value, EnumLimitType limit, JOSAM.Math.AngleUnit unit)
        {
            // The colour for an Equal result; Under and Over use Colors.Red.
            Color limitColor = Color.FromRgb(61, 204, 0);
            switch (limit)
            {
                // None clears the sign and collapses the panel without touching its background.
                // Every other case assigns a fresh brush before making the panel visible, so an
                // old colour never shows.
                case EnumLimitType.None:
                    if (before)
                    {
                        LeftToeBeforeLimitSign.Content = "";//None
                        LeftToeBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        LeftToeAfterLimitSign.Content = "";//None
                        LeftToeAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    break;
                // A reading within limits: the '=' sign on the goodColor shade. Before and after
                // cells keep separate signs and panels, so a before reading can be red while the
                // after reading is in range.
                case EnumLimitType.Equal:
                    if (before)
                    {
                        LeftToeBeforeLimitSign.Content = "=";
                        LeftToeBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftToeBeforeLimitColor.Background = new SolidColorBrush(limitColor);
                    }
                    else
                    {
                        LeftToeAfterLimitSign.Content = "=";
                        LeftToeAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftToeAfterLimitColor.Background = new SolidColorBrush(limitColor);
                    }
                    break;
                // Under and Over differ only in their sign character; both use red, so the colour
                // alone tells in-range from out-of-range.
                case EnumLimitType.Under:
                    if (before)
                    {
                        LeftToeBeforeLimitSign.Content = "\u02c5";
                        LeftToeBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftToeBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        LeftToeAfterLimitSign.Content = "\u02c5";
                        LeftToeAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftToeAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
                case EnumLimitType.Over:
                    if (before)
                    {
                        LeftToeBeforeLimitSign.Content = "\u02c4";
                        LeftToeBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftToeBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        LeftToeAfterLimitSign.Content = "\u02c4";
                        LeftToeAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftToeAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
            }
            // Without a drawing nothing below is written, not even the value text, although the
            // limit sign above has already been updated.
            if (!(AxleBox.Child == null))
            {
                // Values at or below -1000 count as missing, and so does NaN. For example,
                // ClearValues passes -10000, which blanks the cell instead of formatting it.
                if (value > -1000.0 && !double.IsNaN(value))
                {
                    if (before)
                        LeftToeBefore.Content = FormatAngleText(value, unit, 1.0);
                    else
                        LeftToeAfter.Content = FormatAngleText(value, unit, 1.0);
                    // The drawing receives a number even when the before cell was written. It
                    // prefers whatever the after cell currently displays, so after readings win
                    // over before readings in the picture.
                    switch (type)
                    {
                        case (int)EnumAxleType.PrimarySteering: // Primary Steeering
                            // The cast relies on the AxleType setter having put a Steering into
                            // AxleBox for this type; it throws if the child is some other class.
                            Steering steering = (Steering)AxleBox.Child;
                            double leftToe;
                            // Parsing the displayed text only succeeds for plain number formats.
                            // With MillimetersPerMeter a value of 1.26 is shown as '+1.3' and the
                            // drawing gets 1.3. With Degrees the text ends in a degree sign,
                            // parsing fails, and the drawing gets the raw value in millimetres per
                            // metre. An empty after cell, as left by ClearValues, also fails and
                            // falls back to the raw value.
                            if (double.TryParse((string)LeftToeAfter.Content, out leftToe))
                            {
                                // With RightSteer the drawing is mirrored, so the left wheel's
                                // reading goes to the drawing's right-toe side; SetRightToe does
                                // the reverse.
                                if (_RightSteer)
                                    steering.SetRightToe(leftToe);
                                else
                                    steering.SetLeftToe(leftToe);
                            }
                            else
                            {
                                // Fallback when the after text is not a plain number: the incoming
                                // value itself, unrounded and in millimetres per metre, is drawn,
                                // with the same left/right swap for a mirrored axle.
                                if (_RightSteer)
                                    steering.SetRightToe(value);
                                else
                                    steering.SetLeftToe(value);
                            }
                            break;
                        case (int)EnumAxleType.SecondarySteering: // Secondary Steering
                            // Secondary steering is never mirrored, so the left reading always
                            // goes to the left side of OtherSteering.
                            OtherSteering os = (OtherSteering)AxleBox.Child;
                            double leftToe2;
                            if (double.TryParse((string)LeftToeAfter.Content, out leftToe2))
                            {
                                os.SetLeftToe(leftToe2);
                            }
                            else
                            {
                                os.SetLeftToe(value);
                            }
                            break;
                        // Non-steering drawings have no toe, so nothing is drawn; the independent
                        // types fall to default and are not drawn either.
                        case (int)EnumAxleType.NonSteering: // Non Steering
                            break;
                        case (int)EnumAxleType.TagAxle: // Tag Axle
                            // Tag axles draw toe like secondary steering, preferring the after
                            // text over the raw value.
                            TAG tag = (TAG)AxleBox.Child;
                            double leftToe3;
                            if (double.TryParse((string)LeftToeAfter.Content, out leftToe3))
                            {
                                tag.SetLeftToe(leftToe3);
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
                else
                {
                    // An invalid value blanks only the text; the drawing keeps the last number it
                    // was given.
                    if (before)
                        LeftToeBefore.Content = "";
                    else
                        LeftToeAfter.Content = "";
                }
            }
        }
        /// <summary>
        /// The right-wheel twin of SetLeftToe, with the same limit, validity and drawing rules. On
        /// a right-steer primary axle its value goes to the drawing's left-toe side, matching the
        /// mirror applied by RightSteer.
        /// </summary>
        public void SetRightToe(bool before, double value, EnumLimitType limit, JOSAM.Math.AngleUnit unit)
        {
            Color limitColor = Color.FromRgb(61, 204, 0);
            switch (limit)
            {
                // Limit handling mirrors SetLeftToe, writing to the right-side sign and panel for
                // the before or after cell chosen by the before flag.
                case EnumLimitType.None:
                    if (before)
                    {
                        RightToeBeforeLimitSign.Content = "";//None
                        RightToeBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        RightToeAfterLimitSign.Content = "";//None
                        RightToeAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    break;
                case EnumLimitType.Equal:
                    if (before)
                    {
                        RightToeBeforeLimitSign.Content = "=";
                        RightToeBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightToeBeforeLimitColor.Background = new SolidColorBrush(limitColor);
                    }
                    else
                    {
                        RightToeAfterLimitSign.Content = "=";
                        RightToeAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightToeAfterLimitColor.Background = new SolidColorBrush(limitColor);
                    }
                    break;
                case EnumLimitType.Under:
                    if (before)
                    {
                        RightToeBeforeLimitSign.Content = "\u02c5";
                        RightToeBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightToeBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        RightToeAfterLimitSign.Content = "\u02c5";
                        RightToeAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightToeAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
                case EnumLimitType.Over:
                    if (before)
                    {
                        RightToeBeforeLimitSign.Content = "\u02c4";
                        RightToeBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightToeBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        RightToeAfterLimitSign.Content = "\u02c4";
                        RightToeAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightToeAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
            }
            // As on the left, a missing drawing means neither text nor picture changes, while the
            // sign above has already been written.
            if (!(AxleBox.Child == null))
            {
                // The -1000 threshold and NaN test match SetLeftToe, so ClearValues' -10000 blanks
                // the right toe cells too.
                if (value > -1000.0 && !double.IsNaN(value))
                {
                    if (before)
                        RightToeBefore.Content = FormatAngleText(value, unit, 1.0);
                    else
                        RightToeAfter.Content = FormatAngleText(value, unit, 1.0);
                    // The drawing update again reads RightToeAfter, not the cell just written, so
                    // a before value only reaches the drawing while the after cell is empty or not
                    // a plain number.
                    switch (type)
                    {
                        case (int)EnumAxleType.PrimarySteering: // Primary Steeering
                            Steering steering = (Steering)AxleBox.Child;
                            double rightToe;
                            if (double.TryParse((string)RightToeAfter.Content, out rightToe))
                            {
                                // The mirrored primary axle draws this right-wheel value on the
                                // drawing's left-toe side, so both wheels swap sides together.
                                if (_RightSteer)
                                    steering.SetLeftToe(rightToe);
                                else
                                    steering.SetRightToe(rightToe);
                            }
                            else
                            {
                                if (_RightSteer)
                                    steering.SetLeftToe(value);
                                else
                                    steering.SetRightToe(value);
                            }
                            break;
                        case (int)EnumAxleType.SecondarySteering: // Secondary Steering
                            OtherSteering os = (OtherSteering)AxleBox.Child;
                            double rightToe2;
                            // Secondary steering takes the right value on its right side, parsed
                            // from the after text when possible.
                            if (double.TryParse((string)RightToeAfter.Content, out rightToe2))
                            {
                                os.SetRightToe(rightToe2);
                            }
                            else
                            {
                                os.SetRightToe(value);
                            }
                            break;
                        case (int)EnumAxleType.NonSteering: // Non Steering
                            break;
                        case (int)EnumAxleType.TagAxle: // Tag Axle
                            TAG tag = (TAG)AxleBox.Child;
                            double rightToe3;
                            // The TAG drawing follows the same parse-then-fallback rule for its
                            // right toe.
                            if (double.TryParse((string)RightToeAfter.Content, out rightToe3))
                            {
                                tag.SetRightToe(rightToe3);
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
                else
                {
                    // Blanking the text leaves the drawing showing its previous right toe.
                    if (before)
                        RightToeBefore.Content = "";
                    else
                        RightToeAfter.Content = "";
                }
            }
        }
        /// <summary>
        /// Does nothing unless the axle is PrimarySteering, the only type whose steering-box
        /// widgets are shown; for other types even the limit sign stays unchanged. It writes text
        /// only and never updates the drawing.
        /// </summary>
        public void SetSteeringBox(bool before, double value, EnumLimitType limit, JOSAM.Math.AngleUnit unit)
        {
            // The same two colours as the other setters, named here for the Under/Over and Equal
            // results.
            Color badColor = Colors.Red;
            Color goodColor = Color.FromRgb(61, 204, 0);

            // Because of this test, ClearValues run before the type is PrimarySteering leaves the
            // steering-box cells untouched; they are blanked when AxleType is set to primary,
            // since that setter ends with ClearValues.
            if (type == (int)EnumAxleType.PrimarySteering) // Primary Steering
            {
                switch (limit)
                {
                    case EnumLimitType.None:
                        if (before)
                        {
                            SteeringBoxBeforeLimitSign.Content = "";//None
                            SteeringBoxBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        else
                        {
                            SteeringBoxAfterLimitSign.Content = "";//None
                            SteeringBoxAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        break;
                    case EnumLimitType.Equal:
                        if (before)
                        {
                            SteeringBoxBeforeLimitSign.Content = "=";
                            SteeringBoxBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                            SteeringBoxBeforeLimitColor.Background = new SolidColorBrush(goodColor);
                        }
                        else
                        {
                            SteeringBoxAfterLimitSign.Content = "=";
                            SteeringBoxAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                            SteeringBoxAfterLimitColor.Background = new SolidColorBrush(goodColor);
                        }
                        break;
                    case EnumLimitType.Under:
                        if (before)
                        {
                            SteeringBoxBeforeLimitSign.Content = "\u02c5";
                            SteeringBoxBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                            SteeringBoxBeforeLimitColor.Background = new SolidColorBrush(badColor);
                        }
                        else
                        {
                            SteeringBoxAfterLimitSign.Content = "\u02c5";
                            SteeringBoxAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                            SteeringBoxAfterLimitColor.Background = new SolidColorBrush(badColor);
                        }
                        break;
                    case EnumLimitType.Over:
                        if (before)
                        {
                            SteeringBoxBeforeLimitSign.Content = "\u02c4";
                            SteeringBoxBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                            SteeringBoxBeforeLimitColor.Background = new SolidColorBrush(badColor);
                        }
                        else
                        {
                            SteeringBoxAfterLimitSign.Content = "\u02c4";
                            SteeringBoxAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                            SteeringBoxAfterLimitColor.Background = new SolidColorBrush(badColor);
                        }
                        break;
                }
                if (!(AxleBox.Child == null))
                {
                    // Same validity rule as the toe setters: -10000 from ClearValues or NaN blanks
                    // the cell, and any value above -1000 is formatted in the requested unit.
                    if (value > -1000.0 && !double.IsNaN(value))
                    {
                        if (before)
                            SteeringBoxBefore.Content = FormatAngleText(value, unit, 1.0);
                        else
                            SteeringBoxAfter.Content = FormatAngleText(value, unit, 1.0);
                    }
                    else
                    {
                        if (before)
                            SteeringBoxBefore.Content = "";
                        else
                            SteeringBoxAfter.Content = "";
                    }
                }
            }
        }
        /// <summary>
        /// Limit sign and text for total toe. Nothing is drawn and the axle type does not matter;
        /// the text is written only while a drawing is present.
        /// </summary>
        public void SetTotalToe(bool before, double value, EnumLimitType limit, JOSAM.Math.AngleUnit unit)
        {
            Color badColor = Colors.Red;
            Color goodColor = Color.FromRgb(61, 204, 0);

            switch (limit)
            {
                case EnumLimitType.None:
                    if (before)
                    {
                        TotalToeBeforeLimitSign.Content = "";//None
                        TotalToeBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        TotalToeAfterLimitSign.Content = "";//None
                        TotalToeAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    break;
                case EnumLimitType.Equal:
                    if (before)
                    {
                        TotalToeBeforeLimitSign.Content = "=";
                        TotalToeBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        TotalToeBeforeLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    else
                    {
                        TotalToeAfterLimitSign.Content = "=";
                        TotalToeAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        TotalToeAfterLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    break;
                case EnumLimitType.Under:
                    if (before)
                    {
                        TotalToeBeforeLimitSign.Content = "\u02c5";
                        TotalToeBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        TotalToeBeforeLimitColor.Background = new SolidColorBrush(badColor);
                    }
                    else
                    {
                        TotalToeAfterLimitSign.Content = "\u02c5";
                        TotalToeAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        TotalToeAfterLimitColor.Background = new SolidColorBrush(badColor);
                    }
                    break;
                case EnumLimitType.Over:
                    if (before)
                    {
                        TotalToeBeforeLimitSign.Content = "\u02c4";
                        TotalToeBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        TotalToeBeforeLimitColor.Background = new SolidColorBrush(badColor);
                    }
                    else
                    {
                        TotalToeAfterLimitSign.Content = "\u02c4";
                        TotalToeAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        TotalToeAfterLimitColor.Background = new SolidColorBrush(badColor);
                    }
                    break;
            }
            // The drawing is tested only as a gate here; total toe never reaches it.
            if (!(AxleBox.Child == null))
            {
                // For example, 2.4 with MillimetersPerMeter becomes '+2.4', while -10000 or NaN
                // blanks the chosen cell.
                if (value > -1000.0 && !double.IsNaN(value))
                {
                    if (before)
                        TotalToeBefore.Content = FormatAngleText(value, unit, 1.0);
                    else
                        TotalToeAfter.Content = FormatAngleText(value, unit, 1.0);
                }
                else
                {
                    if (before)
                        TotalToeBefore.Content = "";
                    else
                        TotalToeAfter.Content = "";
                }
            }
        }

        /// <summary>
        /// Differs from the other setters in two ways. The limit sign is updated only for
        /// non-steering, tag and independent axles, and the value text is written whether or not a
        /// drawing exists. Only the drawing update needs AxleBox.Child.
        /// </summary>
        public void SetOutOfSquare(bool before, double value, EnumLimitType limit, JOSAM.Math.AngleUnit unit)
        {
            Color goodColor = Color.FromRgb(61, 204, 0);
            // type >= 4 covers every Independent member and NumberOfEnumAxleType, which depends on
            // their order in EnumAxleType. For primary and secondary steering the limit argument
            // is ignored, matching ShowOutOfSq(false) for those types.
            if (type == (int)EnumAxleType.NonSteering || type == (int)EnumAxleType.TagAxle || type >= (int)EnumAxleType.IndependentPrimarySteering)
            // Non Steering / Tag Axles /Independent Steering, non/tag
            {
                switch (limit)
                {
                    case EnumLimitType.None:
                        if (before)
                        {
                            OutOfSqBeforeLimitSign.Content = "";//None
                            OutofSqBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        else
                        {
                            OutOfSqAfterLimitSign.Content = "";//None
                            OutofSqAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        break;
                    case EnumLimitType.Equal:
                        if (before)
                        {
                            OutOfSqBeforeLimitSign.Content = "=";
                            OutofSqBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                            OutofSqBeforeLimitColor.Background = new SolidColorBrush(goodColor);
                        }
                        else
                        {
                            OutOfSqAfterLimitSign.Content = "=";
                            OutofSqAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                            OutofSqAfterLimitColor.Background = new SolidColorBrush(goodColor);
                        }
                        break;
                    case EnumLimitType.Under:
                        if (before)
                        {
                            OutOfSqBeforeLimitSign.Content = "\u02c5";
                            OutofSqBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                            OutofSqBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                        }
                        else
                        {
                            OutOfSqAfterLimitSign.Content = "\u02c5";
                            OutofSqAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                            OutofSqAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                        }
                        break;
                    case EnumLimitType.Over:
                        if (before)
                        {
                            OutOfSqBeforeLimitSign.Content = "\u02c4";
                            OutofSqBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                            OutofSqBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                        }
                        else
                        {
                            OutOfSqAfterLimitSign.Content = "\u02c4";
                            OutofSqAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                            OutofSqAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                        }
                        break;
                }
            }
            // This validity test comes before the drawing test, unlike in the toe setters, so with
            // no drawing the cell still shows the formatted value.
            if (value > -1000.0 && !double.IsNaN(value))
            {
                if (before)
                    OutofSqBefore.Content = FormatAngleText(value, unit, 1.0);
                else
                    OutofSqAfter.Content = FormatAngleText(value, unit, 1.0);
                // Only the drawing update is guarded; primary, secondary and tag axles pass
                // through without drawing anything.
                if (!(AxleBox.Child == null))
                {
                    switch (type)
                    {
                        case (int)EnumAxleType.PrimarySteering: // Primary Steeering
                            break;
                        case (int)EnumAxleType.SecondarySteering: // Secondary Steering
                            break;
                        case (int)EnumAxleType.NonSteering: // Non Steering
                            // The cast must match the class the AxleType setter created, which was
                            // chosen from Driven at that time. While Driven is unchanged, true
                            // means NonSteeringDr and false means NonSteering.
                            if (Driven)
                            {
                                NonSteeringDr nonSteering = (NonSteeringDr)AxleBox.Child;
                                double outofSqD;
                                // Same parse-then-fallback as the toe setters: the after cell's
                                // text wins if it is a plain number, otherwise the raw value in
                                // millimetres per metre is passed.
                                if (double.TryParse((string)OutofSqAfter.Content, out outofSqD))
                                {
                                    nonSteering.SetOutOfSquare(outofSqD);
                                }
                                else
                                {
                                    nonSteering.SetOutOfSquare(value);
                                }
                            }
                            else
                            {
                                NonSteering nonSteering = (NonSteering)AxleBox.Child;
                                double outofSq;
                                if(double.TryParse((string)OutofSqAfter.Content, out outofSq))
                                {
                                    nonSteering.SetOutOfSquare(outofSq);
                                }
                                else
                                {
                                    nonSteering.SetOutOfSquare(value);
                                }
                            }
                            break;
                        // Tag axles show out-of-square text, but their TAG drawing receives only
                        // toe values.
                        case (int)EnumAxleType.TagAxle: // Tag Axle
                            break;
                        default:
                            // The idependents
                            NonSteeringDr INon = (NonSteeringDr)AxleBox.Child;
                            // The independent types, whose drawing is NonSteeringDr whatever
                            // Driven says, so no Driven test is needed here.
                            double outofSqI;
                            if (double.TryParse((string)OutofSqAfter.Content, out outofSqI))
                            {
                                INon.SetOutOfSquare(outofSqI);
                            }
                            else
                            {
                                INon.SetOutOfSquare(value);
                            }
                            break;
                    }
                }
            }
            else
            {
                // An invalid value blanks the text even without a drawing, because this branch
                // does not depend on AxleBox.Child.
                if (before)
                    OutofSqBefore.Content = "";
                else
                    OutofSqAfter.Content = "";
            }
        }
        /// <summary>
        /// A text-only setter for left caster: the limit switch, then the formatted value, with no
        /// drawing update. The caster cells belong to the turn-angle group, so they are visible
        /// only for types for which ShowTurnAngles(true) was called.
        /// </summary>
        public void SetLeftCaster(bool before, double value, EnumLimitType limit, JOSAM.Math.AngleUnit unit)
        {
            Color goodColor = Color.FromRgb(61, 204, 0);
            switch (limit)
            {
                case EnumLimitType.None:
                    if (before)
                    {
                        LeftCasterBeforeLimitSign.Content = "";//None
                        LeftCasterBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        LeftCasterAfterLimitSign.Content = "";//None
                        LeftCasterAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    break;
                case EnumLimitType.Equal:
                    if (before)
                    {
                        LeftCasterBeforeLimitSign.Content = "=";
                        LeftCasterBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftCasterBeforeLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    else
                    {
                        LeftCasterAfterLimitSign.Content = "=";
                        LeftCasterAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftCasterAfterLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    break;
                case EnumLimitType.Under:
                    if (before)
                    {
                        LeftCasterBeforeLimitSign.Content = "\u02c5";
                        LeftCasterBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftCasterBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        LeftCasterAfterLimitSign.Content = "\u02c5";
                        LeftCasterAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftCasterAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
                case EnumLimitType.Over:
                    if (before)
                    {
                        LeftCasterBeforeLimitSign.Content = "\u02c4";
                        LeftCasterBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftCasterBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        LeftCasterAfterLimitSign.Content = "\u02c4";
                        LeftCasterAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftCasterAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
            }
            // As in the toe setters, the value text is written only while a drawing exists,
            // although caster itself is never drawn.
            if (!(AxleBox.Child == null))
            {
                if (value > -1000.0 && !double.IsNaN(value))
                {
                    if (before)
                        LeftCasterBefore.Content = FormatAngleText(value, unit, 1.0);
                    else
                        LeftCasterAfter.Content = FormatAngleText(value, unit, 1.0);
                }
                else
                {
                    if (before)
                        LeftCasterBefore.Content = "";
                    else
                        LeftCasterAfter.Content = "";
                }
            }
        }
        /// <summary>
        /// The right-wheel twin of SetLeftCaster, with the same limit rules and the same drawing
        /// gate on the value text.
        /// </summary>
        public void SetRightCaster(bool before, double value, EnumLimitType limit, JOSAM.Math.AngleUnit unit)
        {
            Color goodColor = Color.FromRgb(61, 204, 0);
            switch (limit)
            {
                case EnumLimitType.None:
                    if (before)
                    {
                        RightCasterBeforeLimitSign.Content = "";//None
                        RightCasterBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        RightCasterAfterLimitSign.Content = "";//None
                        RightCasterAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    break;
                case EnumLimitType.Equal:
                    if (before)
                    {
                        RightCasterBeforeLimitSign.Content = "=";
                        RightCasterBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightCasterBeforeLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    else
                    {
                        RightCasterAfterLimitSign.Content = "=";
                        RightCasterAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightCasterAfterLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    break;
                case EnumLimitType.Under:
                    if (before)
                    {
                        RightCasterBeforeLimitSign.Content = "\u02c5";
                        RightCasterBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightCasterBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        RightCasterAfterLimitSign.Content = "\u02c5";
                        RightCasterAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightCasterAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
                case EnumLimitType.Over:
                    if (before)
                    {
                        RightCasterBeforeLimitSign.Content = "\u02c4";
                        RightCasterBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightCasterBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        RightCasterAfterLimitSign.Content = "\u02c4";
                        RightCasterAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightCasterAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
            }
            if (!(AxleBox.Child == null))
            {
                // For example, with Degrees a value that converts to 3.46 degrees is rounded to
                // 3.5 and shown as '3.5°'; -10000 blanks the cell.
                if (value > -1000.0 && !double.IsNaN(value))
                {
                    if (before)
                        RightCasterBefore.Content = FormatAngleText(value, unit, 1.0);
                    else
                        RightCasterAfter.Content = FormatAngleText(value, unit, 1.0);
                }
                else
                {
                    if (before)
                        RightCasterBefore.Content = "";
                    else
                        RightCasterAfter.Content = "";
                }
            }
        }
        /// <summary>
        /// Text-only setter for left camber. No Show method in this class changes camber
        /// visibility, so only the row heights set by SetViewMode can hide these cells.
        /// </summary>
        public void SetLeftCamber(bool before, double value, EnumLimitType limit, JOSAM.Math.AngleUnit unit)
        {
            Color goodColor = Color.FromRgb(61, 204, 0);
            switch (limit)
            {
                case EnumLimitType.None:
                    if (before)
                    {
                        LeftCamberBeforeLimitSign.Content = "";//None
                        LeftCamberBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        LeftCamberAfterLimitSign.Content = "";//None
                        LeftCamberAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    break;
                case EnumLimitType.Equal:
                    if (before)
                    {
                        LeftCamberBeforeLimitSign.Content = "=";
                        LeftCamberBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftCamberBeforeLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    else
                    {
                        LeftCamberAfterLimitSign.Content = "=";
                        LeftCamberAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftCamberAfterLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    break;
                case EnumLimitType.Under:
                    if (before)
                    {
                        LeftCamberBeforeLimitSign.Content = "\u02c5";
                        LeftCamberBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftCamberBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        LeftCamberAfterLimitSign.Content = "\u02c5";
                        LeftCamberAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftCamberAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
                case EnumLimitType.Over:
                    if (before)
                    {
                        LeftCamberBeforeLimitSign.Content = "\u02c4";
                        LeftCamberBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftCamberBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        LeftCamberAfterLimitSign.Content = "\u02c4";
                        LeftCamberAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftCamberAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
            }
            // Camber follows the same two gates as caster: a drawing must exist, and the value
            // must be above -1000 and not NaN.
            if (!(AxleBox.Child == null))
            {
                if (value > -1000.0 && !double.IsNaN(value))
                {
                    if (before)
                        LeftCamberBefore.Content = FormatAngleText(value, unit, 1.0);
                    else
                        LeftCamberAfter.Content = FormatAngleText(value, unit, 1.0);
                }
                else
                {
                    if (before)
                        LeftCamberBefore.Content = "";
                    else
                        LeftCamberAfter.Content = "";
                }
            }
        }
        /// <summary>
        /// The right-wheel twin of SetLeftCamber, with identical limit handling and gating.
        /// </summary>
        public void SetRightCamber(bool before, double value, EnumLimitType limit, JOSAM.Math.AngleUnit unit)
        {
            Color goodColor = Color.FromRgb(61, 204, 0);
            switch (limit)
            {
                case EnumLimitType.None:
                    if (before)
                    {
                        RightCamberBeforeLimitSign.Content = "";//None
                        RightCamberBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        RightCamberAfterLimitSign.Content = "";//None
                        RightCamberAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    break;
                case EnumLimitType.Equal:
                    if (before)
                    {
                        RightCamberBeforeLimitSign.Content = "=";
                        RightCamberBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightCamberBeforeLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    else
                    {
                        RightCamberAfterLimitSign.Content = "=";
                        RightCamberAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightCamberAfterLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    break;
                case EnumLimitType.Under:
                    if (before)
                    {
                        RightCamberBeforeLimitSign.Content = "\u02c5";
                        RightCamberBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightCamberBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        RightCamberAfterLimitSign.Content = "\u02c5";
                        RightCamberAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightCamberAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
                case EnumLimitType.Over:
                    if (before)
                    {
                        RightCamberBeforeLimitSign.Content = "\u02c4";
                        RightCamberBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightCamberBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        RightCamberAfterLimitSign.Content = "\u02c4";
                        RightCamberAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightCamberAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
            }
            if (!(AxleBox.Child == null))
            {
                if (value > -1000.0 && !double.IsNaN(value))
                {
                    if (before)
                        RightCamberBefore.Content = FormatAngleText(value, unit, 1.0);
                    else
                        RightCamberAfter.Content = FormatAngleText(value, unit, 1.0);
                }
                else
                {
                    if (before)
                        RightCamberBefore.Content = "";
                    else
                        RightCamberAfter.Content = "";
                }
            }
        }
        /// <summary>
        /// Text-only setter for left KPI. Its cells belong to the turn-angle group that
        /// ShowTurnAngles and RemoveTurnAnglesRow toggle, so they are hidden for non-steering and
        /// independent axles.
        /// </summary>
        public void SetLeftKPI(bool before, double value, EnumLimitType limit, JOSAM.Math.AngleUnit unit)
        {
            Color goodColor = Color.FromRgb(61, 204, 0);
            switch (limit)
            {
                case EnumLimitType.None:
                    if (before)
                    {
                        LeftKPIBeforeLimitSign.Content = "";//None
                        LeftKPIBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        LeftKPIAfterLimitSign.Content = "";//None
                        LeftKPIAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    break;
                case EnumLimitType.Equal:
                    if (before)
                    {
                        LeftKPIBeforeLimitSign.Content = "=";
                        LeftKPIBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftKPIBeforeLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    else
                    {
                        LeftKPIAfterLimitSign.Content = "=";
                        LeftKPIAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftKPIAfterLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    break;
                case EnumLimitType.Under:
                    if (before)
                    {
                        LeftKPIBeforeLimitSign.Content = "\u02c5";
                        LeftKPIBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftKPIBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        LeftKPIAfterLimitSign.Content = "\u02c5";
                        LeftKPIAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftKPIAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
                case EnumLimitType.Over:
                    if (before)
                    {
                        LeftKPIBeforeLimitSign.Content = "\u02c4";
                        LeftKPIBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftKPIBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        LeftKPIAfterLimitSign.Content = "\u02c4";
                        LeftKPIAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftKPIAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
            }
            // Writes the formatted value when a drawing exists and the value is valid, and blanks
            // it when the value is -10000 or NaN; with no drawing the old text stays.
            if (!(AxleBox.Child == null))
            {
                if (value > -1000.0 && !double.IsNaN(value))
                {
                    if (before)
                        LeftKPIBefore.Content = FormatAngleText(value, unit, 1.0);
                    else
                        LeftKPIAfter.Content = FormatAngleText(value, unit, 1.0);
                }
                else
                {
                    if (before)
                        LeftKPIBefore.Content = "";
                    else
                        LeftKPIAfter.Content = "";
                }
            }
        }
        /// <summary>
        /// The right-wheel twin of SetLeftKPI, with identical limit handling and gating.
        /// </summary>
        public void SetRightKPI(bool before, double value, EnumLimitType limit, JOSAM.Math.AngleUnit unit)
        {
            Color goodColor = Color.FromRgb(61, 204, 0);
            switch (limit)
            {
                case EnumLimitType.None:
                    if (before)
                    {
                        RightKPIBeforeLimitSign.Content = "";//None
                        RightKPIBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        RightKPIAfterLimitSign.Content = "";//None
                        RightKPIAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    break;
                case EnumLimitType.Equal:
                    if (before)
                    {
                        RightKPIBeforeLimitSign.Content = "=";
                        RightKPIBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightKPIBeforeLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    else
                    {
                        RightKPIAfterLimitSign.Content = "=";
                        RightKPIAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightKPIAfterLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    break;
                case EnumLimitType.Under:
                    if (before)
                    {
                        RightKPIBeforeLimitSign.Content = "\u02c5";
                        RightKPIBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightKPIBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        RightKPIAfterLimitSign.Content = "\u02c5";
                        RightKPIAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightKPIAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
                case EnumLimitType.Over:
                    if (before)
                    {
                        RightKPIBeforeLimitSign.Content = "\u02c4";
                        RightKPIBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightKPIBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        RightKPIAfterLimitSign.Content = "\u02c4";
                        RightKPIAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightKPIAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
            }
            if (!(AxleBox.Child == null))
            {
                if (value > -1000.0 && !double.IsNaN(value))
                {
                    if (before)
                        RightKPIBefore.Content = FormatAngleText(value, unit, 1.0);
                    else
                        RightKPIAfter.Content = FormatAngleText(value, unit, 1.0);
                }
                else
                {
                    if (before)
                        RightKPIBefore.Content = "";
                    else
                        RightKPIAfter.Content = "";
                }
            }
        }
        /// <summary>
        /// Text-only setter for left TOOT, also part of the turn-angle group. The only difference
        /// from the other text setters is how positive values are shown.
        /// </summary>
        public void SetLeftTOOT(bool before, double value, EnumLimitType limit, JOSAM.Math.AngleUnit unit)
        {
            Color goodColor = Color.FromRgb(61, 204, 0);
            switch (limit)
            {
                case EnumLimitType.None:
                    if (before)
                    {
                        LeftTOOTBeforeLimitSign.Content = "";//None
                        LeftTOOTBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        LeftTOOTAfterLimitSign.Content = "";//None
                        LeftTOOTAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    break;
                case EnumLimitType.Equal:
                    if (before)
                    {
                        LeftTOOTBeforeLimitSign.Content = "=";
                        LeftTOOTBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftTOOTBeforeLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    else
                    {
                        LeftTOOTAfterLimitSign.Content = "=";
                        LeftTOOTAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftTOOTAfterLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    break;
                case EnumLimitType.Under:
                    if (before)
                    {
                        LeftTOOTBeforeLimitSign.Content = "\u02c5";
                        LeftTOOTBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftTOOTBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        LeftTOOTAfterLimitSign.Content = "\u02c5";
                        LeftTOOTAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftTOOTAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
                case EnumLimitType.Over:
                    if (before)
                    {
                        LeftTOOTBeforeLimitSign.Content = "\u02c4";
                        LeftTOOTBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftTOOTBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        LeftTOOTAfterLimitSign.Content = "\u02c4";
                        LeftTOOTAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftTOOTAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
            }
            if (!(AxleBox.Child == null))
            {
                if (value > -1000.0 && !double.IsNaN(value))
                {
                    // FormatAngleText marks positive values with '+' in the millimetres-per-metre
                    // format. Here every '+' becomes a space, so 12.0 shows as ' 12.0' instead of
                    // '+12.0', keeping the width but not the sign, while negatives keep their '-'.
                    if (before)
                        LeftTOOTBefore.Content = FormatAngleText(value, unit, 1.0).Replace("+", " ");
                    else
                        LeftTOOTAfter.Content = FormatAngleText(value, unit, 1.0).Replace("+", " ");
                }
                else
                {
                    if (before)
                        LeftTOOTBefore.Content = "";
                    else
                        LeftTOOTAfter.Content = "";
                }
            }
        }
        /// <summary>
        /// The right-wheel twin of SetLeftTOOT, which also turns '+' into a space in the value
        /// text.
        /// </summary>
        public void SetRightTOOT(bool before, double value, EnumLimitType limit, JOSAM.Math.AngleUnit unit)
        {
            Color goodColor = Color.FromRgb(61, 204, 0);
            switch (limit)
            {
                case EnumLimitType.None:
                    if (before)
                    {
                        RightTOOTBeforeLimitSign.Content = "";//None
                        RightTOOTBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        RightTOOTAfterLimitSign.Content = "";//None
                        RightTOOTAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    break;
                case EnumLimitType.Equal:
                    if (before)
                    {
                        RightTOOTBeforeLimitSign.Content = "=";
                        RightTOOTBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightTOOTBeforeLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    else
                    {
                        RightTOOTAfterLimitSign.Content = "=";
                        RightTOOTAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightTOOTAfterLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    break;
                case EnumLimitType.Under:
                    if (before)
                    {
                        RightTOOTBeforeLimitSign.Content = "\u02c5";
                        RightTOOTBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightTOOTBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        RightTOOTAfterLimitSign.Content = "\u02c5";
                        RightTOOTAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightTOOTAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
                case EnumLimitType.Over:
                    if (before)
                    {
                        RightTOOTBeforeLimitSign.Content = "\u02c4";
                        RightTOOTBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightTOOTBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        RightTOOTAfterLimitSign.Content = "\u02c4";
                        RightTOOTAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightTOOTAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
            }
            if (!(AxleBox.Child == null))
            {
                if (value > -1000.0 && !double.IsNaN(value))
                {
                    if (before)
                        RightTOOTBefore.Content = FormatAngleText(value, unit, 1.0).Replace("+", " ");
                    else
                        RightTOOTAfter.Content = FormatAngleText(value, unit, 1.0).Replace("+", " ");
                }
                else
                {
                    if (before)
                        RightTOOTBefore.Content = "";
                    else
                        RightTOOTAfter.Content = "";
                }
            }
        }
        /// <summary>
        /// Text-only setter for left maximum turn, in the turn-angle group, with the usual limit
        /// switch and drawing and validity gates.
        /// </summary>
        public void SetLeftMaxTurn(bool before, double value, EnumLimitType limit, JOSAM.Math.AngleUnit unit)
        {
            Color goodColor = Color.FromRgb(61, 204, 0);
            switch (limit)
            {
                case EnumLimitType.None:
                    if (before)
                    {
                        LeftMaxTurnBeforeLimitSign.Content = "";//None
                        LeftMaxTurnBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        LeftMaxTurnAfterLimitSign.Content = "";//None
                        LeftMaxTurnAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    break;
                case EnumLimitType.Equal:
                    if (before)
                    {
                        LeftMaxTurnBeforeLimitSign.Content = "=";
                        LeftMaxTurnBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftMaxTurnBeforeLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    else
                    {
                        LeftMaxTurnAfterLimitSign.Content = "=";
                        LeftMaxTurnAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftMaxTurnAfterLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    break;
                case EnumLimitType.Under:
                    if (before)
                    {
                        LeftMaxTurnBeforeLimitSign.Content = "\u02c5";
                        LeftMaxTurnBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftMaxTurnBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        LeftMaxTurnAfterLimitSign.Content = "\u02c5";
                        LeftMaxTurnAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftMaxTurnAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
                case EnumLimitType.Over:
                    if (before)
                    {
                        LeftMaxTurnBeforeLimitSign.Content = "\u02c4";
                        LeftMaxTurnBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftMaxTurnBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        LeftMaxTurnAfterLimitSign.Content = "\u02c4";
                        LeftMaxTurnAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        LeftMaxTurnAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
            }
            if (!(AxleBox.Child == null))
            {
                if (value > -1000.0 && !double.IsNaN(value))
                {
                    if (before)
                        LeftMaxTurnBefore.Content = FormatAngleText(value, unit, 1.0);
                    else
                        LeftMaxTurnAfter.Content = FormatAngleText(value, unit, 1.0);
                }
                else
                {
                    if (before)
                        LeftMaxTurnBefore.Content = "";
                    else
                        LeftMaxTurnAfter.Content = "";
                }
            }
        }
        /// <summary>
        /// The right-wheel twin of SetLeftMaxTurn.
        /// </summary>
        public void SetRightMaxTurn(bool before, double value, EnumLimitType limit, JOSAM.Math.AngleUnit unit)
        {
            Color goodColor = Color.FromRgb(61, 204, 0);
            switch (limit)
            {
                case EnumLimitType.None:
                    if (before)
                    {
                        RightMaxTurnBeforeLimitSign.Content = "";//None
                        RightMaxTurnBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        RightMaxTurnAfterLimitSign.Content = "";//None
                        RightMaxTurnAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    break;
                case EnumLimitType.Equal:
                    if (before)
                    {
                        RightMaxTurnBeforeLimitSign.Content = "=";
                        RightMaxTurnBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightMaxTurnBeforeLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    else
                    {
                        RightMaxTurnAfterLimitSign.Content = "=";
                        RightMaxTurnAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightMaxTurnAfterLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    break;
                case EnumLimitType.Under:
                    if (before)
                    {
                        RightMaxTurnBeforeLimitSign.Content = "\u02c5";
                        RightMaxTurnBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightMaxTurnBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        RightMaxTurnAfterLimitSign.Content = "\u02c5";
                        RightMaxTurnAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightMaxTurnAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
                case EnumLimitType.Over:
                    if (before)
                    {
                        RightMaxTurnBeforeLimitSign.Content = "\u02c4";
                        RightMaxTurnBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightMaxTurnBeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        RightMaxTurnAfterLimitSign.Content = "\u02c4";
                        RightMaxTurnAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        RightMaxTurnAfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
            }
            if (!(AxleBox.Child == null))
            {
                if (value > -1000.0 && !double.IsNaN(value))
                {
                    if (before)
                        RightMaxTurnBefore.Content = FormatAngleText(value, unit, 1.0);
                    else
                        RightMaxTurnAfter.Content = FormatAngleText(value, unit, 1.0);
                }
                else
                {
                    if (before)
                        RightMaxTurnBefore.Content = "";
                    else
                        RightMaxTurnAfter.Content = "";
                }
            }
        }
        /// <summary>
        /// The guard on the value text differs from the other setters, which affects how offset
        /// cells behave without a drawing; the limit switch behaves as elsewhere.
        /// </summary>
        public void SetOffset(bool before, double value, EnumLimitType limit, JOSAM.Math.AngleUnit unit)
        {
            Color badColor = Colors.Red;
            Color goodColor = Color.FromRgb(61, 204, 0);
            switch (limit)
            {
                case EnumLimitType.None:
                    if (before)
                    {
                        OffsetBeforeLimitSign.Content = "";//None
                        OffsetBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        OffsetAfterLimitSign.Content = "";//None
                        OffsetAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    break;
                case EnumLimitType.Equal:
                    if (before)
                    {
                        OffsetBeforeLimitSign.Content = "=";
                        OffsetBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        OffsetBeforeLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    else
                    {
                        OffsetAfterLimitSign.Content = "=";
                        OffsetAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        OffsetAfterLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    break;
                case EnumLimitType.Under:
                    if (before)
                    {
                        OffsetBeforeLimitSign.Content = "\u02c5";
                        OffsetBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        OffsetBeforeLimitColor.Background = new SolidColorBrush(badColor);
                    }
                    else
                    {
                        OffsetAfterLimitSign.Content = "\u02c5";
                        OffsetAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        OffsetAfterLimitColor.Background = new SolidColorBrush(badColor);
                    }
                    break;
                case EnumLimitType.Over:
                    if (before)
                    {
                        OffsetBeforeLimitSign.Content = "\u02c4";
                        OffsetBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        OffsetBeforeLimitColor.Background = new SolidColorBrush(badColor);
                    }
                    else
                    {
                        OffsetAfterLimitSign.Content = "\u02c4";
                        OffsetAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        OffsetAfterLimitColor.Background = new SolidColorBrush(badColor);
                    }
                    break;
            }
            // The block runs when a drawing exists or the value is a number, so without a drawing
            // a numeric value is still written. NaN with a drawing present enters and is then
            // blanked by the next test, because NaN > -1000 is false. NaN without a drawing
            // changes no text.
            if (!(AxleBox.Child == null) || !double.IsNaN(value))
            {
                // -10000 from ClearValues lands in the blank branch below whether or not a drawing
                // exists, so offset cells are cleared even before AxleType is set.
                if (value > -1000.0)
                {
                    if (before)
                        OffsetBefore.Content = FormatAngleText(value, unit, 1.0);
                    else
                        OffsetAfter.Content = FormatAngleText(value, unit, 1.0);
                }
                else
                {
                    if (before)
                        OffsetBefore.Content = "";
                    else
                        OffsetAfter.Content = "";
                }
            }
        }
        /// <summary>
        /// Parallelism follows SetOffset's rules: the same limit switch and the same
        /// drawing-or-number guard on the value text.
        /// </summary>
        public void SetParallelism(bool before, double value, EnumLimitType limit, JOSAM.Math.AngleUnit unit)
        {
            Color badColor = Colors.Red;
            Color goodColor = Color.FromRgb(61, 204, 0);
            switch (limit)
            {
                case EnumLimitType.None:
                    if (before)
                    {
                        ParallelismBeforeLimitSign.Content = "";//None
                        ParallelismBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        ParallelismAfterLimitSign.Content = "";//None
                        ParallelismAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    break;
                case EnumLimitType.Equal:
                    if (before)
                    {
                        ParallelismBeforeLimitSign.Content = "=";
                        ParallelismBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        ParallelismBeforeLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    else
                    {
                        ParallelismAfterLimitSign.Content = "=";
                        ParallelismAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        ParallelismAfterLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    break;
                case EnumLimitType.Under:
                    if (before)
                    {
                        ParallelismBeforeLimitSign.Content = "\u02c5";
                        ParallelismBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        ParallelismBeforeLimitColor.Background = new SolidColorBrush(badColor);
                    }
                    else
                    {
                        ParallelismAfterLimitSign.Content = "\u02c5";
                        ParallelismAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        ParallelismAfterLimitColor.Background = new SolidColorBrush(badColor);
                    }
                    break;
                case EnumLimitType.Over:
                    if (before)
                    {
                        ParallelismBeforeLimitSign.Content = "\u02c4";
                        ParallelismBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        ParallelismBeforeLimitColor.Background = new SolidColorBrush(badColor);
                    }
                    else
                    {
                        ParallelismAfterLimitSign.Content = "\u02c4";
                        ParallelismAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        ParallelismAfterLimitColor.Background = new SolidColorBrush(badColor);
                    }
                    break;
            }
            // For example, a value of 0.8 with MillimetersPerMeter and no drawing still becomes
            // '+0.8' here, where the toe setters would write nothing.
            if (!(AxleBox.Child == null) || !double.IsNaN(value))
            {
                if (value > -1000.0)
                {
                    if (before)
                        ParallelismBefore.Content = FormatAngleText(value, unit, 1.0);
                    else
                        ParallelismAfter.Content = FormatAngleText(value, unit, 1.0);
                }
                else
                {
                    if (before)
                        ParallelismBefore.Content = "";
                    else
                        ParallelismAfter.Content = "";
                }
            }
        }
        /// <summary>
        /// Twinsteer follows SetOffset's rules as well, so its cells are also written or blanked
        /// without a drawing.
        /// </summary>
        public void SetTwinsteer(bool before, double value, EnumLimitType limit, JOSAM.Math.AngleUnit unit)
        {
            Color badColor = Colors.Red;
            Color goodColor = Color.FromRgb(61, 204, 0);
            switch (limit)
            {
                case EnumLimitType.None:
                    if (before)
                    {
                        TwinsteerBeforeLimitSign.Content = "";//None
                        TwinsteerBeforeLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        TwinsteerAfterLimitSign.Content = "";//None
                        TwinsteerAfterLimitColor.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    break;
                case EnumLimitType.Equal:
                    if (before)
                    {
                        TwinsteerBeforeLimitSign.Content = "=";
                        TwinsteerBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        TwinsteerBeforeLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    else
                    {
                        TwinsteerAfterLimitSign.Content = "=";
                        TwinsteerAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        TwinsteerAfterLimitColor.Background = new SolidColorBrush(goodColor);
                    }
                    break;
                case EnumLimitType.Under:
                    if (before)
                    {
                        TwinsteerBeforeLimitSign.Content = "\u02c5";
                        TwinsteerBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        TwinsteerBeforeLimitColor.Background = new SolidColorBrush(badColor);
                    }
                    else
                    {
                        TwinsteerAfterLimitSign.Content = "\u02c5";
                        TwinsteerAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        TwinsteerAfterLimitColor.Background = new SolidColorBrush(badColor);
                    }
                    break;
                case EnumLimitType.Over:
                    if (before)
                    {
                        TwinsteerBeforeLimitSign.Content = "\u02c4";
                        TwinsteerBeforeLimitColor.Visibility = System.Windows.Visibility.Visible;
                        TwinsteerBeforeLimitColor.Background = new SolidColorBrush(badColor);
                    }
                    else
                    {
                        TwinsteerAfterLimitSign.Content = "\u02c4";
                        TwinsteerAfterLimitColor.Visibility = System.Windows.Visibility.Visible;
                        TwinsteerAfterLimitColor.Background = new SolidColorBrush(badColor);
                    }
                    break;
            }
            // Same drawing-or-number guard as SetOffset; -10000 blanks the cell and NaN leaves it
            // unchanged when there is no drawing.
            if (!(AxleBox.Child == null) || !double.IsNaN(value))
            {
                if (value > -1000.0)
                {
                    if (before)
                        TwinsteerBefore.Content = FormatAngleText(value, unit, 1.0);
                    else
                        TwinsteerAfter.Content = FormatAngleText(value, unit, 1.0);
                }
                else
                {
                    if (before)
                        TwinsteerBefore.Content = "";
                    else
                        TwinsteerAfter.Content = "";
                }
            }
        }
        #endregion
        #region INTERFACE

        #region CLEAR MEASUREMENTS
        /// <summary>
        /// Resets every reading by passing -10000, which each setter treats as missing, together
        /// with None, which blanks each sign and collapses each panel. Both the before and after
        /// cells are cleared. The unit is irrelevant because invalid values are never formatted.
        /// The drawing is not reset, since invalid values never reach it; the AxleType setter
        /// supplies a fresh drawing before calling this.
        /// </summary>
        public void ClearValues()
        {
            SetLeftCamber(true, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetLeftCamber(false, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetRightCamber(true, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetRightCamber(false, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);

            SetLeftCaster(true, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetLeftCaster(false, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetRightCaster(true, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetRightCaster(false, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);

            // The toe calls blank both toe cells, which also makes later drawing updates fall back
            // to the raw value until a new after reading is shown.
            SetLeftToe(true, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetLeftToe(false, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetRightToe(true, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetRightToe(false, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);

            SetLeftMaxTurn(true, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetLeftMaxTurn(false, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetRightMaxTurn(true, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetRightMaxTurn(false, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);

            SetLeftKPI(true, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetLeftKPI(false, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetRightKPI(true, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetRightKPI(false, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);

            // Parallelism and twinsteer use the drawing-or-number guard, so these calls clear
            // their cells even when AxleBox is empty.
            SetParallelism(true, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetParallelism(false, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetTwinsteer(true, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetTwinsteer(false, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);

            SetLeftTOOT(true, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetLeftTOOT(false, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetRightTOOT(true, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetRightTOOT(false, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);

            SetOffset(true, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetOffset(false, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);

            // What these calls clear depends on type. The out-of-square sign is reset only for
            // non-steering, tag and independent axles, although the text is blanked for every
            // type.
            SetOutOfSquare(true, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetOutOfSquare(false, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);

            SetTotalToe(true, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetTotalToe(false, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);

            // Cleared only when the axle is PrimarySteering; for other types both calls return
            // without change.
            SetSteeringBox(true, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
            SetSteeringBox(false, -10000.0, EnumLimitType.None, JOSAM.Math.AngleUnit.Degrees);
        }
        #endregion

        #region FORMAT ANGLES
        /// <summary>
        /// Turns a value in millimetres per metre into display text in the requested unit. Every
        /// branch except MillimetersPerMeter converts through Angle.FromMillimetersPerMeter, so
        /// callers pass millimetres per metre whatever unit is shown. NaN and values outside -1570
        /// to 1570 give an empty string. An unrecognised unit produces degrees-and-minutes text,
        /// the same as DegreesMinutes.
        /// </summary>
        public string FormatAngleText(double value, JOSAM.Math.AngleUnit unit, double diameter)
        {
            string ret;
            double degrees = 0;
            // NaN has to be caught first: it fails both range comparisons below, so it would
            // otherwise reach the unit switch.
            if (double.IsNaN(value))
            {
                ret = "";
                return ret;
            }
            // Values exactly at -1570 or 1570 are still formatted; only values beyond them give
            // empty text. -10000 from ClearValues never gets here, because the setters reject it
            // at -1000.
            if (value < -1570.0)
                ret = "";
            else if (value > 1570.0)
                ret = "";
            else
            {
                switch (unit)
                {
                    case JOSAM.Math.AngleUnit.InchFractions:
                        // Inch fractions are expressed against a one-metre reference length built
                        // by Lenght.FromMeter(1.0).
                        ret = JOSAM.Math.Angle.FromMillimetersPerMeter(value).ToStringInchFractions(JOSAM.Math.Lenght.FromMeter(1.0));
                        break;
                    case JOSAM.Math.AngleUnit.MillimetersPerMeter:
                        // A custom format with a positive and a negative section: 12.36 gives
                        // '+12.4' and -0.5 gives '-0.5'. At least one integer digit and exactly
                        // one decimal are shown. The text is produced and later parsed with the
                        // current culture, so the toe and out-of-square setters read it back
                        // consistently.
                        ret = string.Format("{0:+##0.0;-##0.0}", value);
                        break;
                    case JOSAM.Math.AngleUnit.DegreesMinutes:
                        ret = JOSAM.Math.Angle.FromMillimetersPerMeter(value).ToStringDm();
                        break;
                    case JOSAM.Math.AngleUnit.Degrees:
                        // Rounded to one decimal and then formatted with f1 and a degree sign. For
                        // example, an angle of 1.234 degrees becomes 1.2 and shows as '1.2°'. No
                        // '+' is added, so the TOOT setters' replacement changes nothing in this
                        // format.
                        degrees = System.Math.Round(JOSAM.Math.Angle.FromMillimetersPerMeter(value).Degrees, 1);
                        ret = degrees.ToString("f1") + "°";
                        break;
                    case JOSAM.Math.AngleUnit.DegreesFractions:
                        ret = JOSAM.Math.Angle.FromMillimetersPerMeter(value).ToStringDegreesFraction();
                        break;
                    case JOSAM.Math.AngleUnit.DegreesDecimal:
                        // The same as Degrees but with two decimals, so 1.234 degrees shows as
                        // '1.23°'.
                        degrees = System.Math.Round(JOSAM.Math.Angle.FromMillimetersPerMeter(value).Degrees, 2);
                        ret = degrees.ToString("f2") + "°";
                        break;
                    default:
                        // Any unit not listed above falls back to degrees-and-minutes text.
                        ret = JOSAM.Math.Angle.FromMillimetersPerMeter(value).ToStringDm();
                        break;
                }
            }
            return ret;
        }
        #endregion

        #endregion
    }
}
