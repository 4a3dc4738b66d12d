/*
 * Builds a column of AxlewithHeads rows from the axle type numbers in Axles. Setting Axles copies
 * the given list and calls UpdateList, which clears the panel and adds each type as a driven
 * first-frame axle. Add can also start a second frame with a spacer. ShowHeads switches head
 * images on one row chosen by a 1-based position.
 */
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
	/// Interaction logic for itrackAxleList.xaml
	/// </summary>
	public partial class itrackAxleList : UserControl
	{
		private int axleCount = 0;
		/// <summary>
		/// The setter copies the values, so later edits to the caller's list have no effect. The
		/// getter returns this list itself, and edits made through it show only after the next
		/// UpdateList.
		/// </summary>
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

		public itrackAxleList()
		{
			InitializeComponent();

			// UpdateList clears the panel first, so the second call in design mode still leaves
			// one set of rows.
			if (DesignerProperties.GetIsInDesignMode(this))
			{
				UpdateList();
			}
			UpdateList();
		}

		public void UpdateList()
		{
			listPanel.Children.Clear();
			foreach (int axle in axles)
			{
				Add(axle, true, 1);
			}
		}

		public void Clear()
		{
			axles.Clear();
			listPanel.Children.Clear();
		}

		/// <summary>
		/// Add does not record the type in axles, so rows added only through Add disappear on the
		/// next UpdateList or Axles assignment.
		/// </summary>
		public void Add(int type, bool driven, int frameNumber = 1)
		{
			if (frameNumber > 1)
			{
				if (listPanel.Children.Count >= 1)
				{
					AxlewithHeads lastAxle = listPanel.Children[listPanel.Children.Count - 1] as AxlewithHeads;
					if (lastAxle.FrameNumber == 1)
					{
						Axle spacer = new Axle();
						spacer.FrameNumber = 2;
						listPanel.Children.Add(spacer);
					}
				}
			}

			AxlewithHeads axle = new AxlewithHeads();
			axle.Driven = driven;
			axle.FrameNumber = frameNumber;
			axle.AxleType = type;
			axle.VerticalAlignment = System.Windows.VerticalAlignment.Top;
			listPanel.Children.Add(axle);
			axle.VerticalAlignment = System.Windows.VerticalAlignment.Top;
			axleCount++;
		}

		public void ShowHeads(bool left, bool right, int axleNr)
		{
			// axleNr counts children from 1, and any spacer counts as a child.
			AxlewithHeads visualElement = listPanel.Children[axleNr - 1] as AxlewithHeads;

			visualElement.ShowHeads(left, right);
		}
	}
}
