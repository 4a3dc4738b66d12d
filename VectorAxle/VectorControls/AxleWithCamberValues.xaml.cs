/*
 * Draws one axle as a child control chosen by an integer axle type, and shows toe, camber, total
 * toe, out-of-square and offset readings in value boxes beside it. Setting AxleType picks the
 * drawing, places AxleBox in the grid and decides whether the out-of-square box is shown. Driven
 * is read only at that moment, so it has to be set first. Each Set method then writes one reading,
 * tagged with a before flag, into its box, and the toe setters also pass the value on to the
 * drawing. While AxleBox has no child, every Set method does nothing.
 */
using System;
using System.Windows.Controls;
using JOSAM.Math;

namespace VectorControls
{
    /// <summary>
    /// Interaction logic for axlewithcambervalues.xaml
    /// </summary>
    public partial class AxleWithCamberValues
    {
        #region AxleType
        /// <summary>
        /// Types of Vehicle Axles
        /// </summary>
        public enum EnumAxleType
        {
            /// <summary>
            /// Primary Steering Axle
            /// </summary>
            PrimarySteering,

            /// <summary>
            /// Secondary steering axle
            /// </summary>
            SecondarySteering,

            /// <summary>
            /// Non-steering axle
            /// </summary>
            NonSteering,

            /// <summary>
            /// TAG axle
            /// </summary>
            TagAxle,

            /// <summary>
            /// Independent primary steering axle
            /// </summary>
            IndependentPrimarySteering,

            /// <summary>
            /// Independent secondary steering axle
            /// </summary>
            IndependentSecondarySteering,

            /// <summary>
            /// Independent non-steering axle
            /// </summary>
            IndependentNonSteering,

            /// <summary>
            /// Independent TAG axle
            /// </summary>
            IndependentTagAxle,

            /// <summary>
            /// Number of enumerated values
            /// </summary>
            NumberOfEnumAxleType
        }
        #endregion

		#region constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public AxleWithCamberValues()
		{
			this.InitializeComponent();
        }
        #endregion

        #region public mehtods and objects

        /// <summary>
        /// Chooses the driven drawing for NonSteering only, and changing it later does not redraw
        /// until AxleType is assigned again.
        /// </summary>
        public bool Driven = false;

        /// <summary>
        /// Type of the axle to draw
        /// </summary>
        public int AxleType
		{
			get { return type; }
            set
            {
                // Any int is accepted. Values outside 0 to 3, including the independent types and
                // NumberOfEnumAxleType, fall through to the last branch and draw a driven
                // non-steering axle.
                type = value;
				

				if (type == (int)EnumAxleType.PrimarySteering)
				{
					Steering steerAxle = new Steering();
					// Primary steering starts at row 5 and spans 3 rows, while every other type
					// starts at row 6 and spans 2. Both therefore end at row 7, and the steering
					// drawing takes one extra row above.
					this.AxleBox.SetValue(Grid.RowProperty, 5);
					this.AxleBox.SetValue(Grid.RowSpanProperty, 3);
					this.AxleBox.Child = steerAxle;

					// Out-of-square is hidden for both steering types and shown for the rest.
					// SetOutOfSquare still writes its box while it is hidden.
					this.OutOfSqBox.Visibility = System.Windows.Visibility.Hidden;
				}
				else if (type == (int)EnumAxleType.SecondarySteering)
				{
					this.AxleBox.SetValue(Grid.RowProperty, 6);
					this.AxleBox.SetValue(Grid.RowSpanProperty, 2);
					OtherSteering steerAxle = new OtherSteering();
					this.AxleBox.Child = steerAxle;

					this.OutOfSqBox.Visibility = System.Windows.Visibility.Hidden;
				}
				else if (type == (int)EnumAxleType.NonSteering)
				{
					this.AxleBox.SetValue(Grid.RowProperty, 6);
					this.AxleBox.SetValue(Grid.RowSpanProperty, 2);
					this.OutOfSqBox.Visibility = System.Windows.Visibility.Visible;
					if (this.Driven)
					{
						NonSteeringDr otherAxle = new NonSteeringDr();
                        this.AxleBox.Child = otherAxle;
                    }
					else
					{
						NonSteering otherAxle = new NonSteering();
                        this.AxleBox.Child = otherAxle;
                    }
				}
				else if (type == (int)EnumAxleType.TagAxle)
				{
					this.AxleBox.SetValue(Grid.RowProperty, 6);
					this.AxleBox.SetValue(Grid.RowSpanProperty, 2);
					TAG otherAxle = new TAG();
                    this.AxleBox.Child = otherAxle;
					this.OutOfSqBox.Visibility = System.Windows.Visibility.Visible;
				}
				else
				{
					this.AxleBox.SetValue(Grid.RowProperty, 6);
					this.AxleBox.SetValue(Grid.RowSpanProperty, 2);
					NonSteeringDr otherAxle = new NonSteeringDr();
                    this.AxleBox.Child = otherAxle;
					this.OutOfSqBox.Visibility = System.Windows.Visibility.Visible;
                }
            }
		}

		public void SetLeftToe(bool before, double value, System.Windows.Media.Color? textColor = null)
		{
			// The casts below rely on AxleBox holding the control that AxleType created for the
			// current type. NonSteering and the fallback types have no toe drawing call here, so
			// only LeftToeBox is updated for them.
			if (this.AxleBox.Child != null)
			{
				// Values of -1000 or less are neither drawn nor shown and NaN goes to the box
				// instead. For example, -1000 gives NaN, while -999.5 is drawn and displayed.
				if (value > -1000)
				{
					if (type == (int)EnumAxleType.PrimarySteering)
					{
						Steering child = (Steering)this.AxleBox.Child;
						child.SetLeftToe(value);
					}
					else if (type == (int)EnumAxleType.SecondarySteering)
					{
						OtherSteering child = (OtherSteering)this.AxleBox.Child;
						child.SetLeftToe(value);
					}
					else if (type == (int)EnumAxleType.TagAxle)
					{
						TAG child = (TAG)this.AxleBox.Child;
						child.SetLeftToe(value);
					}

					// The before flag goes through unchanged as the first SetValue argument. Toe
					// values use AngleUnit.Degrees and no limit type.
					if (before)
						LeftToeBox.SetValue(true, value, ValueBoxes.EnumLimitType.None, AngleUnit.Degrees);
					else
						LeftToeBox.SetValue(false, value, ValueBoxes.EnumLimitType.None, AngleUnit.Degrees);
				}
				else
				{
					// NaN replaces the value here, but the before flag is still passed on the same
					// way.
					if (before)
						LeftToeBox.SetValue(true, double.NaN, ValueBoxes.EnumLimitType.None, AngleUnit.Degrees);
					else
						LeftToeBox.SetValue(false, double.NaN, ValueBoxes.EnumLimitType.None, AngleUnit.Degrees);
				}
			}
		} // End func SetLeftToe

		public void SetRightToe(bool before, double value, System.Windows.Media.Color? textColor = null)
		{
			// Mirrors SetLeftToe for the right side, with the same -1000 cutoff and the same three
			// types updating the drawing.
			if (this.AxleBox.Child != null)
			{
				if (value > -1000)
				{
					if (type == (int)EnumAxleType.PrimarySteering)
					{
						Steering child = (Steering)this.AxleBox.Child;
						child.SetRightToe(value);
					}
					else if (type == (int)EnumAxleType.SecondarySteering)
					{
						OtherSteering child = (OtherSteering)this.AxleBox.Child;
						child.SetRightToe(value);
					}
					else if (type == (int)EnumAxleType.TagAxle)
					{
						TAG child = (TAG)this.AxleBox.Child;
						child.SetRightToe(value);
					}

					if (before)
						RightToeBox.SetValue(true, value, ValueBoxes.EnumLimitType.None, AngleUnit.Degrees);
					else
						RightToeBox.SetValue(false, value, ValueBoxes.EnumLimitType.None, AngleUnit.Degrees);
				}
				else
				{
					if (before)
						RightToeBox.SetValue(true, double.NaN, ValueBoxes.EnumLimitType.None, AngleUnit.Degrees);
					else
						RightToeBox.SetValue(false, double.NaN, ValueBoxes.EnumLimitType.None, AngleUnit.Degrees);
				}
			}
		}

		public void SetLeftCamber(bool before, double value, System.Windows.Media.Color? textColor = null)
		{
			// Camber only fills the box and never the axle drawing, and it uses
			// AngleUnit.DegreesDecimal rather than Degrees. A child must still be present for
			// anything to happen.
			if (this.AxleBox.Child != null)
			{
				if (value > -1000)
				{
					if (before)
						LeftCamberBox.SetValue(true, value, ValueBoxes.EnumLimitType.None, AngleUnit.DegreesDecimal);
					else
						LeftCamberBox.SetValue(false, value, ValueBoxes.EnumLimitType.None, AngleUnit.DegreesDecimal);
				}
				else
				{
					if (before)
						LeftCamberBox.SetValue(true, double.NaN, ValueBoxes.EnumLimitType.None, AngleUnit.DegreesDecimal);
					else
						LeftCamberBox.SetValue(false, double.NaN, ValueBoxes.EnumLimitType.None, AngleUnit.DegreesDecimal);
				}
			}
		}

		public void SetRightCamber(bool before, double value, System.Windows.Media.Color? textColor = null)
		{
			if (this.AxleBox.Child != null)
			{
				if (value > -1000)
				{
					if (before)
						RightCamberBox.SetValue(true, value, ValueBoxes.EnumLimitType.None, AngleUnit.DegreesDecimal);
					else
						RightCamberBox.SetValue(false, value, ValueBoxes.EnumLimitType.None, AngleUnit.DegreesDecimal);
				}
				else
				{
					if (before)
						RightCamberBox.SetValue(true, double.NaN, ValueBoxes.EnumLimitType.None, AngleUnit.DegreesDecimal);
					else
						RightCamberBox.SetValue(false, double.NaN, ValueBoxes.EnumLimitType.None, AngleUnit.DegreesDecimal);
				}
			}
		}

		public void SetTotalToe(bool before, double value, System.Windows.Media.Color? textColor = null)
		{
			// Total toe, out-of-square and offset follow the same pattern: a child must exist,
			// values above -1000 are shown as given, and anything else is shown as NaN.
			if (this.AxleBox.Child != null)
			{
				if (value > -1000)
				{
					if (before)
						TotalToeBox.SetValue(true, value, ValueBoxes.EnumLimitType.None, AngleUnit.Degrees);
					else
						TotalToeBox.SetValue(false, value, ValueBoxes.EnumLimitType.None, AngleUnit.Degrees);
				}
				else
				{
					if (before)
						TotalToeBox.SetValue(true, double.NaN, ValueBoxes.EnumLimitType.None, AngleUnit.Degrees);
					else
						TotalToeBox.SetValue(false, double.NaN, ValueBoxes.EnumLimitType.None, AngleUnit.Degrees);
				}
			}
		}

		public void SetOutOfSquare(bool before, double value, System.Windows.Media.Color? textColor = null)
		{
			if (this.AxleBox.Child != null)
			{
				if (value > -1000)
				{
					if (before)
						OutOfSqBox.SetValue(true, value, ValueBoxes.EnumLimitType.None, AngleUnit.Degrees);
					else
						OutOfSqBox.SetValue(false, value, ValueBoxes.EnumLimitType.None, AngleUnit.Degrees);
				}
				else
				{
					if (before)
						OutOfSqBox.SetValue(true, double.NaN, ValueBoxes.EnumLimitType.None, AngleUnit.Degrees);
					else
						OutOfSqBox.SetValue(false, double.NaN, ValueBoxes.EnumLimitType.None, AngleUnit.Degrees);
				}
			}
		}

		/// <summary>
		/// Offset is also given AngleUnit.Degrees, like the toe readings.
		/// </summary>
		public void SetOffset(bool before, double value, System.Windows.Media.Color? textColor = null)
		{
			if (this.AxleBox.Child != null)
			{
				if (value > -1000)
				{
					if (before)
						OffsetBox.SetValue(true, value, ValueBoxes.EnumLimitType.None, AngleUnit.Degrees);
					else
						OffsetBox.SetValue(false, value, ValueBoxes.EnumLimitType.None, AngleUnit.Degrees);
				}
				else
				{
					if (before)
						OffsetBox.SetValue(true, double.NaN, ValueBoxes.EnumLimitType.None, AngleUnit.Degrees);
					else
						OffsetBox.SetValue(false, double.NaN, ValueBoxes.EnumLimitType.None, AngleUnit.Degrees);
				}
			}
		}
		#endregion

		#region private methods and objects
		/// <summary>
		/// Starts at 0, the PrimarySteering value. The layout and drawing for that type are applied
		/// only when the AxleType setter runs.
		/// </summary>
		private int type = 0;
        #endregion


    }
}
