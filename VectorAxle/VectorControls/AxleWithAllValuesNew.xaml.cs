/*
 * Runs a WPF user control for one vehicle axle: a grid of before/after value cells plus a drawing
 * of the axle hosted in AxleBox. Setting AxleType puts a new drawing control into AxleBox, shows
 * or hides the matching cells, sets or removes the mirror transform and then clears every value.
 * Each Set method writes one value into its cell. The toe and out-of-square setters also read the
 * cell's after text back and pass it on to the drawing. Driven has to be set before AxleType.
 * SetViewMode and RemoveTurnAnglesRow write some of the same grid rows, so whichever runs last
 * decides their height.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using JOSAM.Math;
using System.Runtime.CompilerServices;
using static VectorAxle.Types;

namespace VectorControls
{
    /// <summary>
    /// Interaction logic for AxleWithAllValuesNew.xaml
    /// </summary>
    public partial class AxleWithAllValuesNew : UserControl
    {
        /// <summary>
        /// Unit that ClearValues passes to every cell together with the -10000 value.
        /// FormatAngleText has no case for it, so in that method it would take the default branch.
        /// </summary>
        private const AngleUnit ClearUnit = (AngleUnit)4;

        /// <summary>
        /// Read when AxleType is set, to choose between the driven and non-driven drawing, and
        /// again in SetOutOfSquare, which casts the child by its current value. Changing Driven
        /// after AxleType makes that cast name the other class than the one in AxleBox, so set
        /// Driven first and then AxleType.
        /// </summary>
        public bool Driven = false;

        public AxleWithAllValuesNew()
        {
            InitializeComponent();
            // Puts every cell into the cleared state. AxleType has not been set yet, so this class
            // has not placed a drawing in AxleBox at this point.
            ClearValues();
        }

        // Här kan man välja vilka boxar som ska visas
        // VectorAxle.Types.ValueModeType ska det vara för vilket värde visa

        public void SetViewMode(VectorAxle.Types.ValueModeType view)
        {
            // The fixed indices below require axleGrid to have at least 20 row definitions; a
            // smaller grid makes the indexer throw ArgumentOutOfRangeException.
            RowDefinitionCollection rows = this.axleGrid.RowDefinitions;
            // A mode that matches none of the cases leaves every row height as it was.
            switch (view)
            {
                case VectorAxle.Types.ValueModeType.BeforeAndAfter:
                    // Every row is reset to one star first, so switching straight from Before to
                    // After brings back rows 2, 3, 6 and 19 that Before had collapsed.
                    foreach (RowDefinition r in rows)
                    {
                        r.Height = new GridLength(1, GridUnitType.Star);
                    }
                    break;

                case VectorAxle.Types.ValueModeType.Before:
                    foreach (RowDefinition r in rows)
                    {
                        r.Height = new GridLength(1, GridUnitType.Star);
                    }
                    // A zero-star row gets no height, so its contents take no room and the other
                    // star rows share the freed space.
                    rows[2].Height = new GridLength(0, GridUnitType.Star);
                    rows[3].Height = new GridLength(0, GridUnitType.Star);
                    rows[6].Height = new GridLength(0, GridUnitType.Star);
                    rows[19].Height = new GridLength(0, GridUnitType.Star);
                    break;

                case VectorAxle.Types.ValueModeType.After:
                    foreach (RowDefinition r in rows)
                    {
                        r.Height = new GridLength(1, GridUnitType.Star);
                    }
                    // After collapses rows 0, 1, 5 and 18, which is the complement of what Before
                    // collapses among these eight rows.
                    rows[0].Height = new GridLength(0, GridUnitType.Star);
                    rows[1].Height = new GridLength(0, GridUnitType.Star);
                    rows[5].Height = new GridLength(0, GridUnitType.Star);
                    rows[18].Height = new GridLength(0, GridUnitType.Star);
                    break;
            }
        }

        /// <summary>
        /// Backing field, also read by AxleType and both toe setters. It can be set while the type
        /// is not PrimarySteering, and the AxleType setter applies it later.
        /// </summary>
        bool _RightSteer = false;
        public bool RightSteer
        {
            get
            {
                return _RightSteer;
            }
            set
            {
                _RightSteer = value;
                // Only a primary steering drawing is ever mirrored; for any other type, setting
                // this property just stores the flag.
                if (type == (int)EnumAxleType.PrimarySteering)
                {
                    if (value == true)
                    {
                        // An X scale of -1 flips the drawing left to right. Setting the origin to
                        // the centre (0.5, 0.5) keeps the flipped drawing in the same place
                        // instead of swinging it out around its left edge.
                        ScaleTransform transformation = new ScaleTransform(-1, 1);
                        this.AxleBox.RenderTransformOrigin = new Point(0.5, 0.5);
                        this.AxleBox.RenderTransform = transformation;
                    }
                    else
                    {
                        // An identity scale undoes an earlier flip when RightSteer is turned off.
                        ScaleTransform transformation = new ScaleTransform(1, 1);
                        this.AxleBox.RenderTransformOrigin = new Point(0.5, 0.5);
                        this.AxleBox.RenderTransform = transformation;
                    }
                }
            }
        }

        /// <summary>
        /// The axle type is kept as an int and compared against enum casts throughout. The default
        /// is SecondarySteering, but no drawing is created until the AxleType setter runs.
        /// </summary>
        int type = (int)EnumAxleType.SecondarySteering;
        public VectorAxle.Types.EnumAxleType AxleType
        {
            get
            {
                return (VectorAxle.Types.EnumAxleType)type;
            }
            set
            {
                type = (int)value;
                // The mirror choice is repeated here because RightSteer may have been set before
                // the type became PrimarySteering. Switching to any other type also has to remove
                // an earlier flip.
                if (_RightSteer && type == (int)EnumAxleType.PrimarySteering)
                {
                    ScaleTransform transformation = new ScaleTransform(-1, 1);
                    this.AxleBox.RenderTransformOrigin = new Point(0.5, 0.5);
                    this.AxleBox.RenderTransform = transformation;
                }
                else
                {
                    ScaleTransform transformation = new ScaleTransform(1, 1);
                    this.AxleBox.RenderTransformOrigin = new Point(0.5, 0.5);
                    this.AxleBox.RenderTransform = transformation;
                }

                // Steering wheels
                if (type == (int)EnumAxleType.PrimarySteering)
                {
                    // Each set creates a fresh drawing control and drops the old one along with
                    // anything drawn on it. This is one reason the setter ends by clearing all
                    // values.
                    Steering childControl = new Steering();
                    AxleBox.Child = childControl;
                    ShowOutOfSq(false);
                    ShowTurnAngles(true);
                    ShowSteeringBox(true);
                }

                // Other steering wheels
                else if (type == (int)EnumAxleType.SecondarySteering)
                {
                    OtherSteering childControl = new OtherSteering();
                    AxleBox.Child = childControl;
                    ShowOutOfSq(false);
                    ShowTurnAngles(true);
                    ShowSteeringBox(false);
                }

                // Non steering wheels
                else if (type == (int)EnumAxleType.NonSteering)
                {
                    // Driven is read only at this moment. Setting it later does not swap the
                    // drawing until AxleType is set again.
                    if (Driven)
                    {
                        NonSteeringDr childControl = new NonSteeringDr();
                        AxleBox.Child = childControl;
                    }
                    else
                    {
                        NonSteering childControl = new NonSteering();
                        AxleBox.Child = childControl;
                    }
                    ShowTurnAngles(false);
                    ShowOutOfSq(true);
                    ShowSteeringBox(false);
                }

                // Tag axle
                else if (type == (int)EnumAxleType.TagAxle)
                {
                    TAG childControl = new TAG();

                    AxleBox.Child = childControl;
                    ShowOutOfSq(true);
                    ShowTurnAngles(true);
                    ShowSteeringBox(false);
                }

                // Pusher axle
                else
                {
                    // Any type value not matched above lands here, not only the pusher axle. Each
                    // of these gets the driven non-steering drawing with out-of-square shown.
                    NonSteeringDr childControl = new NonSteeringDr();
                    AxleBox.Child = childControl;
                    ShowOutOfSq(true);
                    ShowTurnAngles(false);
                    ShowSteeringBox(false);
                }

                // Clearing last wipes both cells and old readings after the layout changes.
                // Because -10000 is below the -1000 cut-off, the clear does not touch the new
                // drawing.
                ClearValues();
            }
        }

        /// <summary>
        /// Hidden, unlike Collapsed, keeps the element's layout slot, so the cells around it do not
        /// shift when it is hidden.
        /// </summary>
        private void ShowOutOfSq(bool show)
        {
            // Show
            if (show)
            {
                this.OOS.Visibility = System.Windows.Visibility.Visible;
            }

            // Hide
            else
            {
                this.OOS.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// The cell and its picture are switched together so that neither is left showing alone.
        /// </summary>
        private void ShowSteeringBox(bool show)
        {
            // Show
            if (show)
            {
                this.SteeringBox.Visibility = System.Windows.Visibility.Visible;
                this.SteeringBoxImage.Visibility = System.Windows.Visibility.Visible;
            }
            // Hide
            else
            {
                this.SteeringBox.Visibility = System.Windows.Visibility.Hidden;
                this.SteeringBoxImage.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// The frame element and the value cell are toggled together; the same pairing is used by
        /// ShowParallelism and ShowTwinsteer.
        /// </summary>
        public void ShowOffset(bool show)
        {
            // Show
            if (show)
            {
                this.OffsetBox.Visibility = System.Windows.Visibility.Visible;
                this.Offset.Visibility = System.Windows.Visibility.Visible;
            }

            // Hide
            else
            {
                this.OffsetBox.Visibility = System.Windows.Visibility.Hidden;
                this.Offset.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        public void ShowParallelism(bool show)
        {
            // Show
            if (show)
            {
                this.ParallelismBox.Visibility = System.Windows.Visibility.Visible;
                this.Parallelism.Visibility = System.Windows.Visibility.Visible;
            }
            // Hide
            else
            {
                this.ParallelismBox.Visibility = System.Windows.Visibility.Hidden;
                this.Parallelism.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        public void ShowTwinsteer(bool show)
        {
            // Show
            if (show)
            {
                this.TwinsteerBox.Visibility = System.Windows.Visibility.Visible;
                this.Twinsteer.Visibility = System.Windows.Visibility.Visible;
            }
            // Hide
            else
            {
                this.TwinsteerBox.Visibility = System.Windows.Visibility.Hidden;
                this.Twinsteer.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Show turn angles
        /// </summary>
        public void ShowTurnAngles(bool show)
        {
            // Show
            if (show)
            {
                // Sets four pairs per side, each a box element plus its value cell, so a whole
                // side never ends up half shown.
                this.LeftMaxBox.Visibility = System.Windows.Visibility.Visible;
                this.LeftMaxturn.Visibility = System.Windows.Visibility.Visible;

                this.LeftKPIBox.Visibility = System.Windows.Visibility.Visible;
                this.LeftKPI.Visibility = System.Windows.Visibility.Visible;

                this.LeftCasterBox.Visibility = System.Windows.Visibility.Visible;
                this.LeftCaster.Visibility = System.Windows.Visibility.Visible;

                this.LeftTOOTBox.Visibility = System.Windows.Visibility.Visible;
                this.LeftTOOT.Visibility = System.Windows.Visibility.Visible;

                this.RightMaxBox.Visibility = System.Windows.Visibility.Visible;
                this.RightMaxturn.Visibility = System.Windows.Visibility.Visible;

                this.RightKPIBox.Visibility = System.Windows.Visibility.Visible;
                this.RightKPI.Visibility = System.Windows.Visibility.Visible;

                this.RightCasterBox.Visibility = System.Windows.Visibility.Visible;
                this.RightCaster.Visibility = System.Windows.Visibility.Visible;

                this.RightTOOTBox.Visibility = System.Windows.Visibility.Visible;
                this.RightTOOT.Visibility = System.Windows.Visibility.Visible;
            }
            // Hide
            else
            {
                this.LeftMaxBox.Visibility = System.Windows.Visibility.Hidden;
                this.LeftMaxturn.Visibility = System.Windows.Visibility.Hidden;

                this.LeftKPIBox.Visibility = System.Windows.Visibility.Hidden;
                this.LeftKPI.Visibility = System.Windows.Visibility.Hidden;

                this.LeftCasterBox.Visibility = System.Windows.Visibility.Hidden;
                this.LeftCaster.Visibility = System.Windows.Visibility.Hidden;

                this.LeftTOOTBox.Visibility = System.Windows.Visibility.Hidden;
                this.LeftTOOT.Visibility = System.Windows.Visibility.Hidden;

                this.RightMaxBox.Visibility = System.Windows.Visibility.Hidden;
                this.RightMaxturn.Visibility = System.Windows.Visibility.Hidden;

                this.RightKPIBox.Visibility = System.Windows.Visibility.Hidden;
                this.RightKPI.Visibility = System.Windows.Visibility.Hidden;

                this.RightCasterBox.Visibility = System.Windows.Visibility.Hidden;
                this.RightCaster.Visibility = System.Windows.Visibility.Hidden;

                this.RightTOOTBox.Visibility = System.Windows.Visibility.Hidden;
                this.RightTOOT.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Despite the name, true restores rows 15–19 to one star and false collapses them. It also
        /// sets rows 18 and 19, which SetViewMode collapses in After and Before mode. Calling this
        /// with true after SetViewMode(Before) shows row 19 again, so call SetViewMode afterwards
        /// if its collapsing must win.
        /// </summary>
        public void RemoveTurnAnglesRow(bool show)
        {
            // Show
            if (show)
            {
                RowDefinitionCollection rows = this.axleGrid.RowDefinitions;
                rows[15].Height = new GridLength(1, GridUnitType.Star);
                rows[16].Height = new GridLength(1, GridUnitType.Star);
                rows[17].Height = new GridLength(1, GridUnitType.Star);
                rows[18].Height = new GridLength(1, GridUnitType.Star);
                rows[19].Height = new GridLength(1, GridUnitType.Star);

                // Only the box elements are toggled here; the value cells keep whatever visibility
                // ShowTurnAngles gave them.
                this.LeftMaxBox.Visibility = System.Windows.Visibility.Visible;

                this.LeftKPIBox.Visibility = System.Windows.Visibility.Visible;

                this.LeftCasterBox.Visibility = System.Windows.Visibility.Visible;

                this.LeftTOOTBox.Visibility = System.Windows.Visibility.Visible;

                this.RightMaxBox.Visibility = System.Windows.Visibility.Visible;

                this.RightKPIBox.Visibility = System.Windows.Visibility.Visible;

                this.RightCasterBox.Visibility = System.Windows.Visibility.Visible;

                this.RightTOOTBox.Visibility = System.Windows.Visibility.Visible;
            }
            // Hide
            else
            {
                RowDefinitionCollection rows = this.axleGrid.RowDefinitions;
                rows[15].Height = new GridLength(0, GridUnitType.Star);
                rows[16].Height = new GridLength(0, GridUnitType.Star);
                rows[17].Height = new GridLength(0, GridUnitType.Star);
                rows[18].Height = new GridLength(0, GridUnitType.Star);
                rows[19].Height = new GridLength(0, GridUnitType.Star);

                this.LeftMaxBox.Visibility = System.Windows.Visibility.Hidden;

                this.LeftKPIBox.Visibility = System.Windows.Visibility.Hidden;


                this.LeftCasterBox.Visibility = System.Windows.Visibility.Hidden;

                this.LeftTOOTBox.Visibility = System.Windows.Visibility.Hidden;

                this.RightMaxBox.Visibility = System.Windows.Visibility.Hidden;

                this.RightKPIBox.Visibility = System.Windows.Visibility.Hidden;

                this.RightCasterBox.Visibility = System.Windows.Visibility.Hidden;

                this.RightTOOTBox.Visibility = System.Windows.Visibility.Hidden;
            }
        }


        public void SetLeftToe(bool before, double value, VectorAxle.Types.EnumLimitType limit, AngleUnit unit)
        {
            // The cell is updated first so that the after text read back below already reflects
            // this call.
            this.LeftToe.SetValue(before, value, limit, unit);

            if (!(this.AxleBox.Child == null))
            {
                // Values at or below -1000, such as the -10000 used by ClearValues, and NaN skip
                // the drawing update. The drawing therefore keeps its last valid toe when the
                // cells are cleared.
                if (value > -1000 && !Double.IsNaN(value))
                {
                    if (type == (int)EnumAxleType.PrimarySteering)
                    {
                        // This cast depends on AxleType having put a Steering control into
                        // AxleBox; the type field and the child are changed together only in the
                        // AxleType setter.
                        Steering childControl = (Steering)this.AxleBox.Child;
                        double afterValue;
                        // The drawing follows the after cell whenever its text parses as a number.
                        // For example, if the after cell shows "2.0", a call that sets a before
                        // value of 3.0 still draws 2.0. The parse uses the current culture, and a
                        // null Content simply fails the parse.
                        if (double.TryParse((string)this.LeftToe.AfterValue.Content, out afterValue))
                        {
                            
                            // When the drawing is mirrored, the child's right side appears on the
                            // left of the screen, so the left toe is drawn through SetRightToe.
                            if (_RightSteer)
                                childControl.SetRightToe(afterValue);
                            else
                                childControl.SetLeftToe(afterValue);
                        }
                        else
                        {
                            // If the after text does not parse, this call's raw value is drawn
                            // instead, whether it was a before or an after value.
                            if (_RightSteer)
                                childControl.SetRightToe(value);
                            else
                                childControl.SetLeftToe(value);
                        }
                    }
                    else if (type == (int)EnumAxleType.SecondarySteering)
                    {
                        // Secondary steering and tag drawings are never mirrored, so left goes to
                        // left without checking RightSteer.
                        OtherSteering childControl = (OtherSteering)this.AxleBox.Child;
                        double afterValue;
                        if (double.TryParse((string)this.LeftToe.AfterValue.Content, out afterValue))
                        {
                            childControl.SetLeftToe(afterValue);
                        }
                        else
                        {
                            childControl.SetLeftToe(value);
                        }
                    }
                    else if (type == (int)EnumAxleType.TagAxle)
                    {
                        // Non-steering and other types have no toe branch, so their drawing
                        // ignores toe values.
                        TAG childControl = (TAG)this.AxleBox.Child;
                        double afterValue;
                        if (double.TryParse((string)this.LeftToe.AfterValue.Content, out afterValue))
                        {
                            childControl.SetLeftToe(afterValue);
                        }
                        else
                        {
                            childControl.SetLeftToe(value);
                        }
                    }
                }
            }
        }

        public void SetRightToe(bool before, double value, VectorAxle.Types.EnumLimitType limit, AngleUnit unit)
        {
            // Same flow as SetLeftToe, with the sides swapped: the cell is written first, then the
            // drawing follows the parsed after text or the raw value.
            this.RightToe.SetValue(before, value, limit, unit);

            if (!(this.AxleBox.Child == null))
            {
                if (value > -1000 && !Double.IsNaN(value))
                {
                    if (type == (int)EnumAxleType.PrimarySteering)
                    {
                        Steering childControl = (Steering)this.AxleBox.Child;
                        double afterValue;
                        if (double.TryParse((string)this.RightToe.AfterValue.Content, out afterValue))
                        {

                            // The mirrored primary drawing receives the right toe on its left
                            // side, matching the swap in SetLeftToe.
                            if (_RightSteer)
                                childControl.SetLeftToe(afterValue);
                            else
                                childControl.SetRightToe(afterValue);
                        }
                        else
                        {
                            if (_RightSteer)
                                childControl.SetLeftToe(value);
                            else
                                childControl.SetRightToe(value);
                        }
                    }
                    else if (type == (int)EnumAxleType.SecondarySteering)
                    {
                        OtherSteering childControl = (OtherSteering)this.AxleBox.Child;
                        double afterValue;
                        if (double.TryParse((string)this.RightToe.AfterValue.Content, out afterValue))
                        {
                            childControl.SetRightToe(afterValue);
                        }
                        else
                        {
                            childControl.SetRightToe(value);
                        }
                    }
                    else if (type == (int)EnumAxleType.TagAxle)
                    {
                        TAG childControl = (TAG)this.AxleBox.Child;
                        double afterValue;
                        if (double.TryParse((string)this.RightToe.AfterValue.Content, out afterValue))
                        {
                            childControl.SetRightToe(afterValue);
                        }
                        else
                        {
                            childControl.SetRightToe(value);
                        }
                    }
                }
            }
        }

        public void SetSteeringBox(bool before, double value, VectorAxle.Types.EnumLimitType limit, AngleUnit unit)
        {
            // Pure pass-through to the cell; the drawing is not touched.
            this.SteeringBox.SetValue(before, value, limit, unit);
        }

        public void SetTotalToe(bool before, double value, VectorAxle.Types.EnumLimitType limit, AngleUnit unit)
        {
            // Total toe only updates its cell, even though the two side toes also drive the
            // drawing.
            this.TotalToe.SetValue(before, value, limit, unit);
        }

        public void SetOutOfSquare(bool before, double value, VectorAxle.Types.EnumLimitType limit, AngleUnit unit)
        {
            // Unlike the toe setters, this checks the value before the child. The result is the
            // same: cleared or NaN values never reach the drawing.
            this.OOS.SetValue(before, value, limit, unit);

            if (value > -1000 && !Double.IsNaN(value))
            {

                if (!(this.AxleBox.Child == null))
                {
                    // Primary steering, secondary steering and tag axles have empty branches, so
                    // out of square changes only the cell for them.
                    if (type == (int)EnumAxleType.PrimarySteering)
                    {
                    }
                    else if (type == (int)EnumAxleType.SecondarySteering)
                    {
                    }
                    else if (type == (int)EnumAxleType.NonSteering)
                    {
                        // The class in this cast is picked from Driven at call time, so it lines
                        // up with the child only if Driven is unchanged since AxleType was last
                        // set.
                        if (Driven)
                        {
                            NonSteeringDr childControl = (NonSteeringDr)this.AxleBox.Child;
                            double afterValue;
                            // The same after-text-first rule as the toe setters: parsable after
                            // text wins over this call's raw value.
                            if (double.TryParse((string)this.OOS.AfterValue.Content, out afterValue))
                            {
                                childControl.SetOutOfSquare(afterValue);
                            }
                            else
                            {
                                childControl.SetOutOfSquare(value);
                            }
                        }
                        else
                        {
                            NonSteering childControl = (NonSteering)this.AxleBox.Child;
                            double afterValue;
                            if (double.TryParse((string)this.OOS.AfterValue.Content, out afterValue))
                            {
                                childControl.SetOutOfSquare(afterValue);
                            }
                            else
                            {
                                childControl.SetOutOfSquare(value);
                            }
                        }
                    }
                    else if (type == (int)EnumAxleType.TagAxle)
                    {
                    }
                    else
                    {
                        NonSteeringDr childControl = (NonSteeringDr)this.AxleBox.Child;
                    }
                }
            }
        }

        public void SetLeftCaster(bool before, double value, VectorAxle.Types.EnumLimitType limit, AngleUnit unit)
        {
            // This and the setters below only forward to their cell. Camber, caster, KPI, TOOT,
            // max turn, offset, parallelism and twinsteer never change the drawing.
            this.LeftCaster.SetValue(before, value, limit, unit);
        }

        public void SetRightCaster(bool before, double value, VectorAxle.Types.EnumLimitType limit, AngleUnit unit)
        {
            this.RightCaster.SetValue(before, value, limit, unit);
        }

        public void SetLeftCamber(bool before, double value, VectorAxle.Types.EnumLimitType limit, AngleUnit unit)
        {
            this.LeftCamber.SetValue(before, value, limit, unit);
        }

        public void SetRightCamber(bool before, double value, VectorAxle.Types.EnumLimitType limit, AngleUnit unit)
        {
            this.RightCamber.SetValue(before, value, limit, unit);
        }

        public void SetLeftKPI(bool before, double value, VectorAxle.Types.EnumLimitType limit, AngleUnit unit)
        {
            this.LeftKPI.SetValue(before, value, limit, unit);
        }

        public void SetRightKPI(bool before, double value, VectorAxle.Types.EnumLimitType limit, AngleUnit unit)
        {
            this.RightKPI.SetValue(before, value, limit, unit);
        }

        public void SetLeftTOOT(bool before, double value, VectorAxle.Types.EnumLimitType limit, AngleUnit unit)
        {
            this.LeftTOOT.SetValue(before, value, limit, unit);
        }

        public void SetRightTOOT(bool before, double value, VectorAxle.Types.EnumLimitType limit, AngleUnit unit)
        {
            this.RightTOOT.SetValue(before, value, limit, unit);
        }

        public void SetLeftMaxTurn(bool before, double value, VectorAxle.Types.EnumLimitType limit, AngleUnit unit)
        {
            this.LeftMaxturn.SetValue(before, value, limit, unit);
        }

        public void SetRightMaxTurn(bool before, double value, VectorAxle.Types.EnumLimitType limit, AngleUnit unit)
        {
            this.RightMaxturn.SetValue(before, value, limit, unit);
        }

        public void SetOffset(bool before, double value, VectorAxle.Types.EnumLimitType limit, AngleUnit unit)
        {
            this.Offset.SetValue(before, value, limit, unit);
        }

        public void SetParallelism(bool before, double value, VectorAxle.Types.EnumLimitType limit, AngleUnit unit)
        {
            this.Parallelism.SetValue(before, value, limit, unit);
        }

        public void SetTwinsteer(bool before, double value, VectorAxle.Types.EnumLimitType limit, AngleUnit unit)
        {
            this.Twinsteer.SetValue(before, value, limit, unit);
        }

        public void ClearValues()
        {

            // Writes -10000 into both the before and the after slot of every cell, with no limit.
            // The -10000 is below -1000, so the toe and out-of-square setters leave the drawing
            // alone, and FormatAngleText would return an empty string for it.
            SetLeftCamber(true, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetLeftCamber(false, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetRightCamber(true, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetRightCamber(false, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);

            SetLeftCaster(true, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetLeftCaster(false, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetRightCaster(true, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetRightCaster(false, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);

            SetLeftToe(true, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetLeftToe(false, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetRightToe(true, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetRightToe(false, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);

            SetLeftMaxTurn(true, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetLeftMaxTurn(false, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetRightMaxTurn(true, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetRightMaxTurn(false, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);

            SetLeftKPI(true, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetLeftKPI(false, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetRightKPI(true, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetRightKPI(false, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);

            SetParallelism(true, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetParallelism(false, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetTwinsteer(true, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetTwinsteer(false, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);

            SetLeftTOOT(true, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetLeftTOOT(false, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetRightTOOT(true, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetRightTOOT(false, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);

            SetOffset(true, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetOffset(false, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);

            SetOutOfSquare(true, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetOutOfSquare(false, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);

            SetTotalToe(true, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetTotalToe(false, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);

            SetSteeringBox(true, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
            SetSteeringBox(false, -10000, VectorAxle.Types.EnumLimitType.None, ClearUnit);
        }


        public string FormatAngleText(double value, AngleUnit unit, double diameter)
        {
            string retVal;

            // Used only by the two degree formats; the other branches never read it.
            double degrees = 0.0;

            // NaN gives an empty string instead of the text "NaN".
            if (Double.IsNaN(value))
            {
                retVal = "";
                return retVal;
            }
            // Inputs outside -1570 to 1570 also give an empty string. For example, ClearValues'
            // -10000 formats as "".
            if (value < -1570 || value > 1570)
            {
                retVal = "";
                return retVal;
            }
            // Every branch except MillimetersPerMeter reads the value as millimetres per metre and
            // converts it through Angle before formatting.
            switch (unit)
            {
                case AngleUnit.InchFractions:
                    // The conversion to inch fractions uses a one-metre length as its reference.
                    retVal = Angle.FromMillimetersPerMeter(value).ToStringInchFractions(Lenght.FromMeter(1));
                    break;
                case AngleUnit.MillimetersPerMeter:
                    // The two format sections force a sign: 12.34 gives "+12.3" and -0.5 gives
                    // "-0.5". Zero uses the first section and gives "+0.0".
                    retVal = String.Format("{0:+##0.0;-##0.0}", value);
                    break;
                case AngleUnit.DegreesMinutes:
                    retVal = Angle.FromMillimetersPerMeter(value).ToStringDm();
                    break;
                case AngleUnit.Degrees:
                    // Rounded to one decimal before formatting; "f1" then pads, so a whole number
                    // such as 1 shows as "1.0°". The decimal separator follows the current
                    // culture.
                    degrees = Math.Round(Angle.FromMillimetersPerMeter(value).Degrees, 1);
                    retVal = degrees.ToString("f1") + "°";  
                    break;
                case AngleUnit.DegreesFractions:
                    retVal = Angle.FromMillimetersPerMeter(value).ToStringDegreesFraction();
                    break;
                case AngleUnit.DegreesDecimal:
                    // The same as Degrees but with two decimals, so 1.234 degrees shows as
                    // "1.23°".
                    degrees = Math.Round(Angle.FromMillimetersPerMeter(value).Degrees, 2);
                    retVal = degrees.ToString("f2") + "°";
                    break;

                default:
                    // Any unit not listed above, including unnamed enum values, falls back to the
                    // degrees-and-minutes text.
                    retVal = Angle.FromMillimetersPerMeter(value).ToStringDm();
                    break;
            }

            return retVal;
        }

    }
}
