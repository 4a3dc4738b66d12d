/*
 * Draws one axle chosen by an integer type, together with left and right measuring-head images
 * whose surrounding boxes can be shown or hidden. Setting AxleType replaces the axle drawing,
 * reloads both head bitmaps from resources and hides both boxes, so ShowHeads has to be called
 * after it to make a head visible. Driven is read only while AxleType is being set.
 */
using JOSAM.WPFUtilities;

using System;

namespace VectorControls
{
    /// <summary>
    /// Interaction logic for AxlewithHeads.xaml
    /// </summary>
    public partial class AxlewithHeads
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
		public AxlewithHeads()
		{
			this.InitializeComponent();
        }
        #endregion

        #region public mehtods and objects
        public bool Driven = false;

        public int FrameNumber = 1;

        /// <summary>
        /// Type of the axle to draw
        /// </summary>
        public int AxleType
		{
			get { return type; }
            set
            {
                // Values 0 to 3 map to their own drawings. Anything else, including the
                // independent types and out-of-range numbers, gets the driven non-steering
                // drawing.
                type = value;
                if (type == (int)EnumAxleType.PrimarySteering)
				{
					Steering steerAxle = new Steering();
					this.AxleBox.Child = steerAxle;
				}
				else if (type == (int)EnumAxleType.SecondarySteering)
				{
					OtherSteering steerAxle = new OtherSteering();
					this.AxleBox.Child = steerAxle;
				}
				else if (type == (int)EnumAxleType.NonSteering)
				{
					// Driven is checked at this point only, so setting it later leaves the drawing
					// unchanged until AxleType is assigned again.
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
					TAG otherAxle = new TAG();
                    this.AxleBox.Child = otherAxle;
				}
				else
				{
					NonSteeringDr otherAxle = new NonSteeringDr();
                    this.AxleBox.Child = otherAxle;
                }

				// Both bitmaps are loaded again on every assignment, whatever the type.
				LeftHead.Source = ResourceHelper.LoadBitmapFromResource("Images/MeasuringHeadLeft.bmp");
				RightHead.Source = ResourceHelper.LoadBitmapFromResource("Images/MeasuringHeadRight.bmp");

				// Only primary steering sets the heads' top margin to 20. Other types leave the
				// margin the heads already have.
				if (type == (int)EnumAxleType.PrimarySteering)
				{
					LeftHead.Margin = new System.Windows.Thickness(0, 20, 0, 0);
                    RightHead.Margin = new System.Windows.Thickness(0, 20, 0, 0);
                }

				// Hiding both boxes here undoes whatever an earlier ShowHeads call made visible.
				LeftBox.Visibility = System.Windows.Visibility.Hidden;
                RightBox.Visibility = System.Windows.Visibility.Hidden;
            }
		}

		/// <summary>
		/// Each flag drives its own box independently, so ShowHeads(true, false) shows the left
		/// head box and hides the right one.
		/// </summary>
		public void ShowHeads(bool left, bool right)
		{
			if (left)
				LeftBox.Visibility = System.Windows.Visibility.Visible;
			else
				LeftBox.Visibility = System.Windows.Visibility.Hidden;

			if (right)
				RightBox.Visibility = System.Windows.Visibility.Visible;
			else
				RightBox.Visibility = System.Windows.Visibility.Hidden;

		}
		#endregion

		#region private methods and objects
		private int type = 0;
        #endregion
    }
}
