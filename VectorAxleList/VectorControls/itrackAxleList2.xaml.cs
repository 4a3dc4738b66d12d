/*
 * Shows a column of Axle controls, each wrapped in a Viewbox so it scales to its slot, and places
 * head images on two side canvases, listPanelLeft and listPanelRight. UpdateList and Add build the
 * column from integer type numbers, much as in the list without Viewboxes. ShowLeftHead and
 * ShowRightHead size an image to the canvas width and position it. Its top comes from
 * CalculateTopHead and its left from CalculateLeftHead. The Move methods show the head at one axle
 * and animate Canvas.Top to another over one second, raising MoveFinished when the storyboard
 * completes. The positions read ActualHeight and ActualWidth, so they depend on layout having run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using JOSAM.WPFUtilities;

namespace VectorControls
{
	/// <summary>
	/// Interaction logic for itrackAxleList2.xaml
	/// </summary>
	public partial class itrackAxleList2 : UserControl
	{
		/// <summary>
		/// Measured height of the most recently shown head image. Both Move methods use it for the
		/// start and end positions.
		/// </summary>
		private double HeadHeight;
		/// <summary>
		/// Raised once for each completed move storyboard, on either side.
		/// </summary>
		public event EventHandler MoveFinished;
		private int axleCount = 0;

		public itrackAxleList2()
		{
			InitializeComponent();

			if (DesignerProperties.GetIsInDesignMode(this))
			{
				UpdateList();
			}
			UpdateList();
		}

		private List<int> axles = new List<int>();
		public List<int> Axles
		{
			get { return axles; }
			set
			{
				axles = new List<int>();
				foreach (int axle in value)
				{
					axles.Add(axle);
				}
				UpdateList();
			}
		}

		public void UpdateList()
		{
			listPanel.Children.Clear();
			foreach (int axle in axles)
			{
				// Driven and frame 1 on every item, so UpdateList never inserts spacers.
				Add(axle, true, 1);
			}
		}

		public void Clear()
		{
			axles.Clear();
			listPanel.Children.Clear();
		}

		public void Add(int type, bool driven, int frameNumber = 1)
		{
			if (frameNumber > 1)
			{
				if (listPanel.Children.Count >= 1)
				{
					// Every child is expected to be a Viewbox holding an Axle, which is why the
					// spacer below is wrapped as well.
					Axle lastAxle = (listPanel.Children[listPanel.Children.Count - 1] as Viewbox).Child as Axle;
					if (lastAxle.FrameNumber == 1)
					{
						Axle spacer = new Axle();
						spacer.FrameNumber = 2;
						listPanel.Children.Add(new Viewbox { Child = spacer });
					}
				}
			}

			Viewbox axlebox = new Viewbox();
			Axle axle = new Axle();

			axle.Driven = driven;
			axle.FrameNumber = frameNumber;
			// The number is cast straight to Axle.EnumAxleType, so type values are that enum's
			// underlying numbers.
			axle.AxleType = (Axle.EnumAxleType)type;
			listPanel.Children.Add(axlebox);
			axlebox.Child = axle;
			axleCount++;

		}

		/// <summary>
		/// The top is (row height / 2 - image height / 2 + (axleNr - 1) × row height) × ratio, then
		/// × 1.2 for a PrimarySteering axle. Every earlier row is counted at the target row's
		/// height. Example: three 100-high rows and an Axleview of 240 give ratio 0.8. For axleNr 2
		/// with a 40-high image: (50 - 20 + 100) × 0.8 = 104, or 124.8 if it is primary steering.
		/// </summary>
		private double CalculateTopHead(int axleNr, double imageHeight)
		{
			Viewbox visualElement = listPanel.Children[axleNr - 1] as Viewbox;
			double allHeight = 0;
			foreach (Viewbox axle in listPanel.Children)
				allHeight += axle.ActualHeight;
			// Before layout all heights are 0, and the double division yields NaN instead of
			// throwing.
			double ratio = Axleview.ActualHeight / allHeight;

			Axle innerElement = visualElement.Child as Axle;
			double axleHeight = innerElement.ActualHeight;
			double viewBoxHeight = visualElement.ActualHeight;

			double axleDistanceAndOrder = axleNr * (axleHeight / 2);
			axleDistanceAndOrder = viewBoxHeight / 2 - imageHeight / 2;
			axleDistanceAndOrder += (axleNr - 1) * viewBoxHeight;
			axleDistanceAndOrder *= ratio;

			if (innerElement.AxleType == Axle.EnumAxleType.PrimarySteering)
			{
				axleDistanceAndOrder *= 1.2;
			}

			return axleDistanceAndOrder;
		}

		/// <summary>
		/// Half the gap between this control and Axleview, moved by the image width. Example:
		/// widths 500 and 300 with a 60-wide image give a half gap of 100. The left head goes at 40
		/// and the right head at -40.
		/// </summary>
		private double CalculateLeftHead(bool leftHead, double imageWidth)
		{
			if (leftHead)
			{
				double TotalWidth = this.ActualWidth;
				double containerWidth = Axleview.ActualWidth;
				double diff = (TotalWidth - containerWidth) / 2;

				return diff - imageWidth;
			}
			else
			{
				double TotalWidth = this.ActualWidth;
				double containerWidth = Axleview.ActualWidth;
				double diff = TotalWidth - containerWidth;
				diff /= 2;
				return -1 * diff + imageWidth;
			}

		}

		public void ShowLeftHead(int axleNr)
		{
			Image img = new Image();
			img.Source = ResourceHelper.LoadBitmapFromResource("Images/JT691BLeft.png");
			img.Width = this.listPanelLeft.ActualWidth;
			// Measuring with unlimited height makes DesiredSize report the image's height at the
			// set width before it is in the visual tree.
			img.Measure(new Size(listPanelLeft.ActualWidth, double.PositiveInfinity));
			double actualHeight = img.DesiredSize.Height;
			double actualWidth = img.DesiredSize.Width;
			HeadHeight = actualHeight;

			// Clearing first keeps a single image per canvas, which the Move methods target as
			// Children[0].
			this.listPanelLeft.Children.Clear();
			this.listPanelLeft.Children.Add(img);

			Canvas.SetTop(img, CalculateTopHead(axleNr, actualHeight));
			Canvas.SetLeft(img, CalculateLeftHead(true, actualWidth));
		}

		public void ShowRightHead(int axleNr)
		{
			Image img = new Image();
			img.Source = ResourceHelper.LoadBitmapFromResource("Images/JT691BRight.png");
			img.Width = this.listPanelRight.ActualWidth;
			img.Measure(new Size(listPanelLeft.ActualWidth, double.PositiveInfinity));
			double actualHeight = img.DesiredSize.Height;
			double actualWidth = img.DesiredSize.Width;
			HeadHeight = actualHeight;

			this.listPanelRight.Children.Clear();
			this.listPanelRight.Children.Add(img);

			Canvas.SetTop(img, CalculateTopHead(axleNr, actualHeight));
			Canvas.SetLeft(img, CalculateLeftHead(false, actualWidth));
		}

		public void HideLeftHead()
		{
			this.listPanelLeft.Children.Clear();
		}

		public void HideRightHead()
		{
			this.listPanelRight.Children.Clear();
		}

		/// <summary>
		/// ShowLeftHead runs first so that HeadHeight and Children[0] refer to the new image before
		/// both tops are computed.
		/// </summary>
		public void MoveLeftHead(int fromAxleNr, int toAxleNr)
		{
			ShowLeftHead(fromAxleNr);
			double fromTop = CalculateTopHead(fromAxleNr, HeadHeight);
			double toTop = CalculateTopHead(toAxleNr, HeadHeight);

			DoubleAnimation animation = new DoubleAnimation();
			Storyboard storyboard = new Storyboard();
			animation.From = fromTop;
			animation.To = toTop;
			// One second, written as 1000 milliseconds.
			animation.Duration = new TimeSpan(0, 0, 0, 0, 1000);
			storyboard.Children.Add(animation);
			Storyboard.SetTarget(animation, listPanelLeft.Children[0]);
			Storyboard.SetTargetProperty(animation, new PropertyPath(Canvas.TopProperty));
			storyboard.Children.Add(animation);
			storyboard.Completed += Storyboard_Completed;
			storyboard.Begin();
		}

		public void MoveRightHead(int fromAxleNr, int toAxleNr)
		{
			ShowRightHead(fromAxleNr);
			double fromTop = CalculateTopHead(fromAxleNr, HeadHeight);
			double toTop = CalculateTopHead(toAxleNr, HeadHeight);

			DoubleAnimation animation = new DoubleAnimation();
			Storyboard storyboard = new Storyboard();
			animation.From = fromTop;
			animation.To = toTop;
			animation.Duration = new TimeSpan(0, 0, 0, 0, 1000);
			storyboard.Children.Add(animation);
			Storyboard.SetTarget(animation, listPanelRight.Children[0]);
			Storyboard.SetTargetProperty(animation, new PropertyPath(Canvas.TopProperty));
			storyboard.Children.Add(animation);
			storyboard.Completed += Storyboard_Completed;
			storyboard.Begin();
		}

		/// <summary>
		/// Sender is this control, with empty event arguments.
		/// </summary>
		private void Storyboard_Completed(object sender, EventArgs e)
		{
			if (MoveFinished != null)
				MoveFinished(this, new EventArgs());
		}
	}
}
