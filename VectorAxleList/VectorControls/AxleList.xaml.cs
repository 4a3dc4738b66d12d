/*
 * Shows a vertical column of Axle controls in listPanel and keeps track of which ones are
 * selected: a single child index in `_selectedAxle`, or a list of child indexes in
 * `_selectedAxles` when MultiSelect is true. Both Add overloads append axles with a per-frame
 * AxleNumber. The overload that takes a frame number inserts a spacer Axle with FrameNumber 2
 * before the first second-frame axle. Clicks, SelectAxle and RemoveAxle all work on positions in
 * listPanel.Children, spacers included, so those positions are what the selection state stores.
 * SetReferenceAxle draws reference lines and two labels on one axle and clears them on every other
 * child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using JOSAM.WPFUtilities;

namespace VectorControls
{
	/// <summary>
	/// Interaction logic for AxleList.xaml
	/// </summary>
	public partial class AxleList : UserControl
	{
		private int axleCount = 0;
		public bool MultiSelect = false;
		/// <summary>
		/// Child index of the single selection. It is used while MultiSelect is false and starts at
		/// 0, not at a "none" value.
		/// </summary>
		private int _selectedAxle = 0;
		/// <summary>
		/// Child indexes selected while MultiSelect is true. SelectedAxles returns this same list
		/// object, so callers see later changes.
		/// </summary>
		private List<int> _selectedAxles = new List<int>();
		public AxleList()
		{
			InitializeComponent();
			// Every ShowBorder call in this class passes this flag, so border highlights animate
			// unless a caller turns it off.
			AnimateBorder = true;
		}

		public bool AnimateBorder
		{
			get;
			set;
		}

		public List<Axle> Axles
		{
			get
			{
				// Builds a new list from the panel on each read, in display order. Spacer children
				// are Axle objects too, so they appear in the list.
				List<Axle> axles = new List<Axle>();
				foreach (UIElement child in listPanel.Children)
				{
					axles.Add((Axle)child);
				}
				return axles;
			}
		}

		public void Clear()
		{
			listPanel.Children.Clear();
			_selectedAxle = 0;
			_selectedAxles.Clear();
		}

		/// <summary>
		/// Numbering trace: two frame-1 adds get AxleNumber 0 and 1. A frame-2 add then finds a
		/// frame-1 last child and appends a spacer. Counting gives frame1Count 2 and frame2Count 1,
		/// so the new axle gets 1 - 1 = 0. The next frame-2 add finds no frame-1 last child, adds
		/// no spacer, and gets 2 - 1 = 1.
		/// </summary>
		public void Add(Axle.EnumAxleType type, bool driven, bool rightSteer, int frameNumber = 1)
		{
			if (frameNumber > 1)
			{
				// With an empty panel no spacer is added, so a first axle added with frame 2 gets
				// frame2Count 0 - 1 = -1.
				if (listPanel.Children.Count >= 1)
				{
					Axle lastAxle = listPanel.Children[listPanel.Children.Count - 1] as Axle;
					if (lastAxle.FrameNumber == 1)
					{
						Axle spacer = new Axle();
						spacer.FrameNumber = 2;
						listPanel.Children.Add(spacer);
					}
				}
			}

			Axle axle = new Axle();

			// The counts include any spacer, which is why the second-frame number subtracts one.
			int frame1Count = 0;
			int frame2Count = 0;
			foreach (Axle a in listPanel.Children)
			{
				if (a.FrameNumber == 1)
				{
					frame1Count++;
				}
				else
				{
					frame2Count++;
				}
			}

			if (frameNumber == 1)
				axle.AxleNumber = frame1Count;
			else
				axle.AxleNumber = frame2Count - 1;

			axle.Driven = driven;
			axle.RightSteer = rightSteer;
			axle.FrameNumber = frameNumber;
			axle.AxleType = type;
			axle.VerticalAlignment = System.Windows.VerticalAlignment.Top;
			// Spacers get no Click handler, so only real axles can be clicked into the selection.
			axle.Click += new EventHandler(axle_Click);
			listPanel.Children.Add(axle);
			axle.VerticalAlignment = System.Windows.VerticalAlignment.Top;
			axleCount++;

		}

		/// <summary>
		/// A call with exactly three arguments binds here rather than to the overload with a
		/// defaulted frameNumber, because C# prefers a candidate that needs no default values. This
		/// overload always uses frame 1 and numbers by total child count.
		/// </summary>
		public void Add(Axle.EnumAxleType type, bool driven, bool rightSteer)
		{
			Axle axle = new Axle();

			axle.AxleNumber = listPanel.Children.Count;

			axle.Driven = driven;
			axle.FrameNumber = 1;
			axle.AxleType = type;
			axle.RightSteer = rightSteer;
			axle.VerticalAlignment = System.Windows.VerticalAlignment.Top;
			axle.Click += new EventHandler(axle_Click);
			listPanel.Children.Add(axle);
			axle.VerticalAlignment = System.Windows.VerticalAlignment.Top;
			axleCount++;

		}

		/// <summary>
		/// axleindex is a child position, spacers included. Example: selected list [1, 3], remove
		/// 1: the list becomes [3], then 3 is shifted to 2. A single selection equal to the removed
		/// index keeps its value and so points at the next child.
		/// </summary>
		public void RemoveAxle(int axleindex)
		{
			listPanel.Children.RemoveAt(axleindex);
			_selectedAxles.Remove(axleindex);
			for (int s = 0; s < _selectedAxles.Count; s++)
			{
				if (_selectedAxles[s] > axleindex)
					_selectedAxles[s]--;
			}
			if (_selectedAxle > axleindex)
				_selectedAxle--;
			// numbered per frame, as Add does: the second frame starts again after its spacer
			int frame1Number = 0;
			// Starting at -1 gives the spacer, the first second-frame child, the number -1, so the
			// first real second-frame axle gets 0.
			int frame2Number = -1;
			foreach (Axle axle in listPanel.Children)
			{
				if (axle.FrameNumber == 1)
				{
					axle.AxleNumber = frame1Number;
					frame1Number++;
				}
				else
				{
					axle.AxleNumber = frame2Number;
					frame2Number++;
				}
			}
		}

		/// <summary>
		/// Indexes at or past the child count are ignored. In multi-select mode the axle is added
		/// to the selection without clearing the others. In single mode every child's border is
		/// set, so exactly one is highlighted.
		/// </summary>
		public void SelectAxle(int axleIndex)
		{
			if (axleIndex < listPanel.Children.Count)
			{
				if (MultiSelect)
				{
					Axle visualElement = (Axle)listPanel.Children[axleIndex];
					visualElement.ShowBorder(true, AnimateBorder);
					// Adds the index only if it is absent, so repeated calls never create
					// duplicate entries.
					bool found = false;
					foreach (int i in _selectedAxles)
					{
						if (axleIndex == i)
							found = true;
					}
					if (found)
					{

					}
					else
					{
						_selectedAxles.Add(axleIndex);
					}
				}
				else
				{
					int i = 0;
					foreach (Axle axle in listPanel.Children)
					{
						if (i == axleIndex)
							axle.ShowBorder(true, AnimateBorder);
						else
							axle.ShowBorder(false, AnimateBorder);
						i++;
					}
					_selectedAxle = axleIndex;

				}
			}

		}

		/// <summary>
		/// The text is run through the string conversion helper and split on '\n'. The first part
		/// becomes the fourth ShowLines argument and the second part the third. Example: "A\nB"
		/// gives ShowLines(true, color, "B", "A"). Parts after the second are ignored. With the
		/// default empty text both labels are blank.
		/// </summary>
		public void SetReferenceAxle(int axleIndex, uint color, string text = "")
		{
			string convertedText = JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(text, false);
			int i = 0;
			string[] texts = convertedText.Split('\n');
			foreach (Axle axle in listPanel.Children)
			{
				if (i == axleIndex)
				{
					if (texts.Count() > 1)
						axle.ShowLines(true, color, texts[1], texts[0]);
					else
						axle.ShowLines(true, color, "", "");
				}
				else
					axle.ShowLines(false, 0xFF00, "", "");
				i++;
			}
		}

		public void SetReferenceAxle(int axleIndex, uint color, byte[] text)
		{
			int i = 0;
			// The bytes are decoded as UTF-16 little-endian (Encoding.Unicode) with no further
			// conversion, then split and applied as in the string overload.
			string gelezen = System.Text.Encoding.Unicode.GetString(text);
			string[] texts = gelezen.Split('\n');
			foreach (Axle axle in listPanel.Children)
			{
				if (i == axleIndex)
				{
					if ((texts.Count() > 1))
						axle.ShowLines(true, color, texts[1], texts[0]);
					else
						axle.ShowLines(true, color, "", "");
				}
				else
					axle.ShowLines(false, 0xFF00, "", "");
				i++;
			}
		}

		/// <summary>
		/// In multi-select mode a click toggles the clicked axle in or out of the selection. In
		/// single mode every border is cleared and then the sender alone is highlighted.
		/// </summary>
		private void axle_Click(object sender, EventArgs e)
		{
			if (MultiSelect)
			{
				Axle item = (Axle)sender;
				// IndexOf gives the child position, the same index space that SelectAxle and
				// RemoveAxle use.
				int itemIndex = listPanel.Children.IndexOf(item);
				bool found = false;
				foreach (int i in _selectedAxles)
				{
					if (itemIndex == i)
						found = true;
				}
				if (found)
				{
					_selectedAxles.Remove(itemIndex);
					item.ShowBorder(false, AnimateBorder);
				}
				else
				{
					_selectedAxles.Add(itemIndex);
					item.ShowBorder(true, AnimateBorder);
				}
			}
			else
			{
				foreach (Axle axle in listPanel.Children)
				{
					axle.ShowBorder(false, AnimateBorder);
				}
				Axle selectedAxle = (Axle)sender;
				_selectedAxle = listPanel.Children.IndexOf(selectedAxle);
				selectedAxle.ShowBorder(true, AnimateBorder);
			}
		}

		public int SelectedAxle
		{
			get
			{
				return _selectedAxle;
			}
		}

		public List<int> SelectedAxles
		{
			get
			{
				return _selectedAxles;
			}
		}
	}
}
