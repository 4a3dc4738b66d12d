using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;

namespace VectorControls {

    /// <summary>
    /// Interaction logic for AxleListWithValues.xaml
    /// </summary>
    public partial class AxleListWithValues : UserControl
    {
        /// <summary>
        /// Counts axles added through either Add overload. UpdateList clears the panel but does not
        /// reset this count.
        /// </summary>
        int axleCount = 0;

        List<int> axles = new List<int>();

        /// <summary>
        /// A list of all axles to display
        /// </summary>
        public List<int> Axles
        {
            get 
            {
                // Returns the internal list itself. Edits made through it are not shown until
                // UpdateList is called.
                return axles; 
            }
            set 
            { 
                // The setter copies the incoming list, so later changes to the caller's list have
                // no effect. A null value throws when the foreach runs.
                axles = new List<int>();
                foreach (int i in value)
                {
                    axles.Add(i);
                }
                // Rebuilds the panel right away, so setting Axles is enough to refresh the
                // display.
                UpdateList();
            }
        }

        Color _textColor = Colors.Black;

        /// <summary>
        /// Constructs a new axle list with values
        /// </summary>
        public AxleListWithValues()
        {
            InitializeComponent();


            if (DesignerProperties.GetIsInDesignMode(this))
            {
                UpdateList();
            }


            UpdateList();
        }

        /// <summary>
        /// Updates the list of axles to display based on the contents of Axles
        /// </summary>
        public void UpdateList()
        {
            // Clears the panel first so each call rebuilds the list instead of appending
            // duplicates.
            listPanel.Children.Clear();

            foreach (int axle in axles)
            {
                // Each entry is used as the axle type, and every entry is added with driven set to
                // true.
                Add(axle, true);
            }
        }

        /// <summary>
        /// Adds an additional axle to the list
        /// </summary>
        /// <param name="type">0: Front, 1: Rear, 2: Tag</param>
        public void Add(int type, bool driven)
        {
            AxleWithValues awv = new AxleWithValues();
            awv.AxleType = type;
            listPanel.Children.Add(awv);
            axleCount++;
        }

        /// <summary>
        /// Adds an additional axle to the list
        /// </summary>
        /// <param name="type">0: Front, 1: Rear, 2: Tag</param>
        public void Add(int type, bool driven, Color textColor)
        {
            AxleWithValues awv = new AxleWithValues();
            awv.AxleType = type;
            _textColor = textColor;
            listPanel.Children.Add(awv);
            axleCount++;
        }

        /// <summary>
        /// Sets the left toe value on the indicated axle
        /// </summary>
        public void SetLeftToe(bool before, int axleNr, double value)
        {
            // Does nothing when the list is empty.
            if (listPanel.Children.Count == 0) return;
            // axleNr is 1-based: axleNr 1 is the first child. Numbers above the count are ignored,
            // but axleNr must be at least 1, or the index below is negative and throws.
            if (axleNr - 1 >= listPanel.Children.Count) return;
            // The cast throws if the child is not an AxleWithValues.
            AxleWithValues awv = (AxleWithValues)listPanel.Children[axleNr - 1];
            awv.SetLeftToe(before, value);
        }

        /// <summary>
        ///  Sets the right toe value on the indicated axle
        /// </summary>
        public void SetRightToe(bool before, int axleNr, double value)
        {
            if (listPanel.Children.Count == 0) return;
            if (axleNr - 1 >= listPanel.Children.Count) return;
            AxleWithValues awv = (AxleWithValues)listPanel.Children[axleNr - 1];
            awv.SetRightToe(before, value);
        }

        /// <summary>
        ///  Sets the total toe value on the indicated axle
        /// </summary>
        public void SetTotalToe(bool before, int axleNr, double value)
        {
            if (listPanel.Children.Count == 0) return;
            if (axleNr - 1 >= listPanel.Children.Count) return;
            AxleWithValues awv = (AxleWithValues)listPanel.Children[axleNr - 1];
            awv.SetTotalToe(before, value);
        }

        /// <summary>
        ///  Sets the out of square value on the indicated axle
        /// </summary>
        public void SetOutOfSquare(bool before, int axleNr, double value)
        {
            if (listPanel.Children.Count == 0) return;
            if (axleNr - 1 >= listPanel.Children.Count) return;
            AxleWithValues awv = (AxleWithValues)listPanel.Children[axleNr - 1];
            awv.SetOutOfSquare(before, value);
        }

        /// <summary>
        ///  Sets the left toe value on the indicated axle
        /// </summary>
        public void SetLeftToe(bool before, int axleNr, double value, Color textColor)
        {
            if (listPanel.Children.Count == 0) return;
            if (axleNr - 1 >= listPanel.Children.Count) return;
            AxleWithValues awv = (AxleWithValues)listPanel.Children[axleNr - 1];
            awv.SetLeftToe(before, value, textColor);
        }

        /// <summary>
        ///  Sets the right toe value on the indicated axle
        /// </summary>
        public void SetRightToe(bool before, int axleNr, double value, Color textColor)
        {
            if (listPanel.Children.Count == 0) return;
            if (axleNr - 1 >= listPanel.Children.Count) return;
            AxleWithValues awv = (AxleWithValues)listPanel.Children[axleNr - 1];
            awv.SetRightToe(before, value, textColor);
        }

        /// <summary>
        ///  Sets the total toe value on the indicated axle
        /// </summary>
        public void SetTotalToe(bool before, int axleNr, double value, Color textColor)
        {
            if (listPanel.Children.Count == 0) return;
            if (axleNr - 1 >= listPanel.Children.Count) return;
            AxleWithValues awv = (AxleWithValues)listPanel.Children[axleNr - 1];
            awv.SetTotalToe(before, value, textColor);
        }

        /// <summary>
        ///  Sets the out of square value on the indicated axle
        /// </summary>
        public void SetOutOfSquare(bool before, int axleNr, double value, Color textColor)
        {
            if (listPanel.Children.Count == 0) return;
            if (axleNr - 1 >= listPanel.Children.Count) return;
            AxleWithValues awv = (AxleWithValues)listPanel.Children[axleNr - 1];
            awv.SetOutOfSquare(before, value, textColor);
        }
    }
}
