using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media;

namespace VectorControls
{
    /// <summary>
    /// Interaction logic for Axle.xaml
    /// </summary>
    public partial class Axle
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
            NumberOfEnumAxleType,

            /// <summary>
            /// No Axle has been specified
            /// </summary>
            None = 9
        }
        #endregion

		#region constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public Axle()
		{
			this.InitializeComponent();

			// The border, lines and labels start hidden until ShowBorder or ShowLines turns them
			// on. Hidden, unlike Collapsed, keeps their layout space.
			DashBorder.Visibility = System.Windows.Visibility.Hidden;
			LineUp.Visibility = System.Windows.Visibility.Hidden;
			LineDown.Visibility = System.Windows.Visibility.Hidden;
			TextDown.Visibility = System.Windows.Visibility.Hidden;
			TextUp.Visibility = System.Windows.Visibility.Hidden;

			// The storyboard is bound to DashBorder once here, so ShowBorder only has to call
			// Begin.
			borderStoryboard = TryFindResource("AnimateBorder") as Storyboard;
			Storyboard.SetTarget(borderStoryboard, DashBorder);
		} 
        #endregion

        #region public mehtods and objects
        /// <summary>
        /// Raised when user clicks vehicle
        /// </summary>
        public event EventHandler Click;

		private Storyboard borderStoryboard;

		public int AxleNumber;

		public bool Driven = false;

		public int FrameNumber = 1;

		/// <summary>
		/// Flip axle on the right
		/// </summary>
		public bool RightSteer
		{
			get { return _rightSteer; }
            set
            {
                // Only a primary steering axle is mirrored. For other types the value is stored
                // but AxleBox is untouched, and a later AxleType set does not apply it.
                if (type == EnumAxleType.PrimarySteering)
				{
					if (value)
					{
						// A ScaleX of -1 about the centre (0.5, 0.5) mirrors the drawing in place.
						// Scale (1, 1) undoes it.
						ScaleTransform _Flip_Axle_Y = new ScaleTransform(-1, 1);
						this.AxleBox.RenderTransformOrigin = new Point(0.5, 0.5);
						this.AxleBox.RenderTransform = _Flip_Axle_Y;
					}
					else
					{
						ScaleTransform _Flip_Axle_Y = new ScaleTransform(1, 1);
						this.AxleBox.RenderTransformOrigin = new Point(0.5, 0.5);
						this.AxleBox.RenderTransform = _Flip_Axle_Y;
					}
				}

				_rightSteer = value;
            }
		}

		public EnumAxleType AxleType
		{
			get { return type; }
            set
            {
                // Each set builds a fresh drawing in AxleBox and drops the old one. Any flip set
                // by RightSteer stays on AxleBox. Driven is read now, so it must be set before
                // AxleType to get NonSteeringDr.
                type = value;
				if (type == EnumAxleType.PrimarySteering)
				{
					Steering steerAxle = new Steering();
					steerAxle.Margin = new System.Windows.Thickness(8);
					this.AxleBox.Child = steerAxle;
				}
				else if (type == EnumAxleType.SecondarySteering)
				{
					OtherSteering steerAxle = new OtherSteering();
					steerAxle.Margin = new System.Windows.Thickness(8);
					this.AxleBox.Child = steerAxle;
				}
				else if (type == EnumAxleType.NonSteering)
				{
					if (Driven)
					{
						NonSteeringDr otherAxle = new NonSteeringDr();
						otherAxle.Margin = new System.Windows.Thickness(8);
						this.AxleBox.Child = otherAxle;
					}
					else
					{
						NonSteering otherAxle = new NonSteering();
						otherAxle.Margin = new System.Windows.Thickness(8);
						this.AxleBox.Child = otherAxle;
					}
				}
				else if (type == EnumAxleType.TagAxle)
				{
					TAG otherAxle = new TAG();
					otherAxle.Margin = new System.Windows.Thickness(8);
					this.AxleBox.Child = otherAxle;
				}
				else
				{
					// None keeps whatever drawing AxleBox already holds. The independent types and
					// NumberOfEnumAxleType all get NonSteeringDr.
					if (type == EnumAxleType.None)
						return;

					NonSteeringDr otherAxle = new NonSteeringDr();
					otherAxle.Margin = new System.Windows.Thickness(8);
					this.AxleBox.Child = otherAxle;
				}
            }
		}

		/// <summary>
		/// Shows the border around the axle
		/// </summary>
		/// <param name="show">Flag to show the border</param>
		/// <param name="AnimateBorder">Animate the border when set to true</param>
		public void ShowBorder(bool show, bool AnimateBorder = true)
		{
			// The animation starts even when show is false. Pass AnimateBorder false to only
			// toggle visibility.
			if (AnimateBorder)
				borderStoryboard.Begin();

			if (show)
				DashBorder.Visibility = Visibility.Visible;
			else
				DashBorder.Visibility = Visibility.Hidden;
		}

		/// <summary>
		/// Shows the line above the axle
		/// </summary>
		/// <param name="show">Flag to show the line</param>
		/// <param name="text">Text to display over the line</param>
		public void ShowLines(bool show, uint color = 65280, string text = "", string textUpper = "")
		{
			if (show)
			{
				// BitConverter puts the lowest byte first on little-endian Windows, so color is
				// read as 0xRRGGBB and the top byte is ignored. The default 65280 is 0x00FF00,
				// which is green.
				byte[] bytes = BitConverter.GetBytes(color);
				Color altLineColor = Color.FromRgb(bytes[2], bytes[1], bytes[0]);

				LineDown.Fill = new System.Windows.Media.SolidColorBrush(altLineColor);
                LineUp.Fill = new System.Windows.Media.SolidColorBrush(altLineColor);

                LineDown.Visibility = Visibility.Visible;
				LineUp.Visibility = Visibility.Visible;

				TextDown.Visibility = Visibility.Visible;
				TextUp.Visibility = Visibility.Visible;

				// The label text is only refreshed when showing. Hiding keeps the last text.
				TextDown.Content = text;
				TextUp.Content = textUpper;
			}
			else
			{
				LineDown.Visibility = Visibility.Hidden;
				LineUp.Visibility = Visibility.Hidden;

				TextDown.Visibility = Visibility.Hidden;
                TextUp.Visibility = Visibility.Hidden;
			}
		}
		#endregion

		#region private methods and objects

		private void UserControl_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Copying the delegate first means a handler removed after the null check cannot leave
			// a null to call.
			EventHandler handler = this.Click;
			if (handler != null)
				handler(this, new EventArgs());
		}

		/// <summary>
		/// These defaults describe an unflipped primary steering axle. The constructor never runs
		/// the AxleType setter, so no drawing is built for this default.
		/// </summary>
		private bool _rightSteer = false;
		private EnumAxleType type = EnumAxleType.PrimarySteering;
        #endregion
    }
}
