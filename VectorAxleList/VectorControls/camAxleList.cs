using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace VectorControls
{
	/// <summary>
	/// The vehicle's axles with the left and right camera heads beside them, as TCDiagnose shows them
	/// </summary>
	public class camAxleList : itrackAxleList2
	{
		/// <summary>
		/// The member names must stay WPF colour names: PlaceCamera turns the name into a Color,
		/// and a name that is not one throws.
		/// </summary>
		public enum BrandColor
		{
			RED,
			SILVER,
			BLUE
		};

		/// <summary>
		/// The colour of the camera heads, by brand
		/// </summary>
		public BrandColor ColorCamera { get; set; }

		/// <summary>
		/// Flip the primary steering axles of the axles added after it is set
		/// </summary>
		public bool RightSteer { get; set; }

		public void Add(Axle.EnumAxleType type, bool driven, int frameNumber)
		{
			Add((int)type, driven, frameNumber);
			// The axle just added is the last child, in a Viewbox, and any spacer goes before it.
			// Axles rebuilt through UpdateList don't get RightSteer.
			Viewbox axlebox = listPanel.Children[listPanel.Children.Count - 1] as Viewbox;
			(axlebox.Child as Axle).RightSteer = RightSteer;
		}

		/// <summary>
		/// Shows the left camera at axle axleNr (1-based), in front of or behind the wheel, or off it on the reference block
		/// </summary>
		public void ShowLeftCamera(int axleNr, bool front, bool onWheel)
		{
			// The head must be shown first, because it replaces the panel's only child, which
			// PlaceCamera shifts.
			ShowLeftHead(axleNr);
			PlaceCamera(listPanelLeft, true, front, onWheel);
		}

		public void ShowRightCamera(int axleNr, bool front, bool onWheel)
		{
			ShowRightHead(axleNr);
			PlaceCamera(listPanelRight, false, front, onWheel);
		}

		public void HideLeftCamera()
		{
			HideLeftHead();
		}

		public void HideRightCamera()
		{
			HideRightHead();
		}

		/// <summary>
		/// Moves the left camera from one axle to another; MoveFinished is raised when it is there
		/// </summary>
		public void MoveLeftCamera(int fromAxleNr, int toAxleNr, bool front, bool onWheel)
		{
			MoveLeftHead(fromAxleNr, toAxleNr);
			PlaceCamera(listPanelLeft, true, front, onWheel);
		}

		public void MoveRightCamera(int fromAxleNr, int toAxleNr, bool front, bool onWheel)
		{
			MoveRightHead(fromAxleNr, toAxleNr);
			PlaceCamera(listPanelRight, false, front, onWheel);
		}

		private void PlaceCamera(Canvas panel, bool left, bool front, bool onWheel)
		{
			UIElement head = panel.Children[0];
			// Off the wheel the head moves outward by half its width, and front or back by half
			// its height: a 40×60 left head at the front gives (-20, -30).
			double outside = onWheel ? 0 : head.DesiredSize.Width / 2;
			double along = head.DesiredSize.Height / 2;
			head.RenderTransform = new TranslateTransform(left ? -outside : outside, front ? -along : along);
			// RED, SILVER and BLUE are also the names of the colours
			head.Effect = new DropShadowEffect { Color = (Color)ColorConverter.ConvertFromString(ColorCamera.ToString()), ShadowDepth = 0 };
		}
	}
}
