/*
 * Shows rows of measured values as TCValues controls in listPanel, with header text boxes above
 * them, and records which row was clicked. Add appends a row with alternating background and the
 * current offset visibility, then calls Scale. Scale resizes every row so up to six fit the
 * control's height. The SizeChanged handler reruns Scale, so rows follow the control's size.
 * SetTexts fills the header boxes either from strings or from UTF-16 byte arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace VectorControls
{
	/// <summary>
	/// Interaction logic for AxleListWithValuesTC.xaml
	/// </summary>
	public partial class AxleListWithValuesTC : UserControl
	{
		/// <summary>
		/// -1 means no row has been clicked since the last Clear. The value comes from the row's
		/// AxleIndex, which Add assigns from axleCount in insertion order.
		/// </summary>
		public int SelectedAxleIndex = -1;
		private int axleCount = 0;

		/// <summary>
		/// Add casts the chosen value to int for TCValues.AxleType. NumberOfEnumAxleType equals the
		/// count of members before it, 8.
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
		}

		public AxleListWithValuesTC()
		{
			InitializeComponent();
			// Clear also sets the initial state: no selection and numbering from 0.
			Clear();
		}

		public void SetTexts(string offset, string leftCamber, string leftToe, string totalToe, string rightToe, string rightCamber, string OOS, string parallelism)
		{
			// Each string passes through the shared string conversion helper before display. The
			// byte-array overload below skips that helper.
			OffsetText.Text = JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(offset, false);
			LeftCamberText.Text = JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(leftCamber, false);
			LeftToeText.Text = JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(leftToe, false);
			TotaltoeText.Text = JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(totalToe, false);
			RightToeText.Text = JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(rightToe, false);
			RightCamberText.Text = JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(rightCamber, false);
			OOSText.Text = JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(OOS, false);
			ParallelismText.Text = JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(parallelism, false);
		}

		public void SetTexts(byte[] offset, byte[] leftCamber, byte[] leftToe, byte[] totalToe, byte[] rightToe, byte[] rightCamber, byte[] OOS, byte[] parallelism)
		{
			// Decoded as UTF-16 little-endian.
			OffsetText.Text = Encoding.Unicode.GetString(offset);
			LeftCamberText.Text = Encoding.Unicode.GetString(leftCamber);
			LeftToeText.Text = Encoding.Unicode.GetString(leftToe);
			TotaltoeText.Text = Encoding.Unicode.GetString(totalToe);
			RightToeText.Text = Encoding.Unicode.GetString(rightToe);
			RightCamberText.Text = Encoding.Unicode.GetString(rightCamber);
			OOSText.Text = Encoding.Unicode.GetString(OOS);
			ParallelismText.Text = Encoding.Unicode.GetString(parallelism);
		}

		/// <summary>
		/// Kept so rows added later inherit the current setting. Hidden keeps the header's layout
		/// space, unlike Collapsed.
		/// </summary>
		private bool _ShowOffset = true;
		public void ShowOffset(bool show)
		{
			if (show)
				OffsetBox.Visibility = Visibility.Visible;
			else
				OffsetBox.Visibility = Visibility.Hidden;
			_ShowOffset = show;
			foreach (TCValues axle in listPanel.Children)
				axle.ShowOffset = show;
		}

		public List<TCValues> GetAxles()
		{
			List<TCValues> axles = new List<TCValues>();
			foreach (UIElement child in listPanel.Children)
			{
				axles.Add((TCValues)child);
			}
			return axles;
		}

		public void Clear()
		{
			listPanel.Children.Clear();
			SelectedAxleIndex = -1;
			axleCount = 0;
		}

		public void Add(EnumAxleType type, bool driven, bool rightSteer)
		{
			TCValues axle = new TCValues();
			axle.Driven = driven;
			axle.AxleType = (int)type;
			axle.RightSteer = rightSteer;
			axle.AxleIndex = axleCount;
			int rest;
			// The remainder is 1 for odd indexes, so rows 1, 3, 5 and so on call SetBackground,
			// giving alternating row shading.
			Math.DivRem(axleCount, 2, out rest);
			if (rest > 0)
				axle.SetBackground();
			axle.ShowOffset = _ShowOffset;
			axle.Click += new EventHandler(axle_Click);
			listPanel.Children.Add(axle);
			axleCount++;
			Scale();
		}

		void axle_Click(object sender, EventArgs e)
		{
			TCValues item = (TCValues)sender;
			SelectedAxleIndex = item.AxleIndex;
		}

		/// <summary>
		/// Height per row is the control height minus twice the first grid row's height, divided by
		/// 4 for fewer than 4 rows, by the row count for 4 to 6 rows, and by 6 beyond that. From 7
		/// rows on, 30 is also taken off the width. Example: with 400 and a first row of 20, 360
		/// remains: 2 rows get 90 each, 5 get 72, 8 get 60.
		/// </summary>
		private void Scale()
		{
			if (listPanel.Children.Count > 0)
			{
				RowDefinitionCollection rows = MainGrid.RowDefinitions;
				TCValues item = (TCValues)listPanel.Children[0];

				double height;
				double scrollBarWidth = 0;
				if (listPanel.Children.Count < 4)
					height = (this.ActualHeight - (rows[0].ActualHeight + rows[0].ActualHeight)) / (4);
				else if (listPanel.Children.Count < 7)
					height = (this.ActualHeight - (rows[0].ActualHeight + rows[0].ActualHeight)) / (listPanel.Children.Count);
				else
				{
					height = (this.ActualHeight - (rows[0].ActualHeight + rows[0].ActualHeight)) / 6;
					scrollBarWidth = 30;
				}


				// Copying first lets the panel be cleared and each row added back after it is
				// resized.
				List<TCValues> itemsCopy = new List<TCValues>();
				foreach (UIElement uiitem in listPanel.Children)
				{
					TCValues ucitem = (TCValues)uiitem;
					itemsCopy.Add(ucitem);
				}
				listPanel.Children.Clear();
				foreach (TCValues ucitem in itemsCopy)
				{
					ucitem.Height = height;
					// The 30-unit reduction applies only when the control is wider than 35.
					// Otherwise rows take the full width.
					if (this.ActualWidth > 35)
						ucitem.Width = this.ActualWidth - scrollBarWidth;
					else
						ucitem.Width = this.ActualWidth;
					listPanel.Children.Add(ucitem);
				}
			}
		}

		private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			Scale();
		}
	}
}
