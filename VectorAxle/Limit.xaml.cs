/*
 * Shows alignment tolerance limits in a small panel that pages through three groups of child limit
 * controls. The page field picks which group UpdatePage makes visible, and the Left and Right
 * handlers step it with wraparound. The OutOfSq and SteeringBox setters add optional rows to the
 * first group. OutOfSq also pins the panel to that first page and hides the arrows. The Set
 * methods only pass a min, max and angle unit to the matching child's SetValue, whichever page is
 * showing.
 */
using System;

namespace VectorAxle
{
    //width="180" height="145"
    public partial class Limit : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Index of the visible group: 0 is toe, camber and the optional rows; 1 is caster and max
        /// turn; 2 is TOOT and KPI. The arrow handlers keep it within 0..2, and setting OutOfSq to
        /// true resets it to 0.
        /// </summary>
        int page = 0;

        public Limit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Steps back one page with wraparound, so repeated clicks starting from page 0 give 2, 1,
        /// 0, 2 and so on.
        /// </summary>
        private void Left_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (page == 0)
                page = 2;
            else
                page--;
            UpdatePage();
        }

        bool _SteeringBox = false;
        /// <summary>
        /// Write-only. It stores the flag and shows the steering-box row at once only when page 0
        /// is showing; on other pages the row is hidden, and UpdatePage reapplies the flag on every
        /// later page change.
        /// </summary>
        public bool SteeringBox
        {
            set
            {
                _SteeringBox = value;
                // The page check is needed because these rows belong to the first group; without
                // it they would appear next to the page 1 or page 2 rows.
                if (_SteeringBox && page == 0)
                {
                    labelSteeringBox.Visibility = System.Windows.Visibility.Visible;
                    limitSteeringBox.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    labelSteeringBox.Visibility = System.Windows.Visibility.Hidden;
                    limitSteeringBox.Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }

        bool _OutOfSq = false;
        /// <summary>
        /// Write-only. True hides both arrows and forces page 0, so the first group cannot be paged
        /// away from. False shows the arrows again but keeps the current page.
        /// </summary>
        public bool OutOfSq
        {
            set
            {
                _OutOfSq = value;
                if (_OutOfSq)
                {
                    Left.Visibility = System.Windows.Visibility.Hidden;
                    Right.Visibility = System.Windows.Visibility.Hidden;
                    // _OutOfSq is already stored at this point, so this UpdatePage call shows the
                    // out-of-square rows together with the rest of page 0.
                    page = 0;
                    UpdatePage();
                }
                else
                {
                    Left.Visibility = System.Windows.Visibility.Visible;
                    Right.Visibility = System.Windows.Visibility.Visible;
                }
                // When the flag is true, this repeats what UpdatePage just set. When it is false,
                // it hides the rows on whatever page is showing.
                if (_OutOfSq)
                {
                    labelOutOfSq.Visibility = System.Windows.Visibility.Visible;
                    limitOutOfSq.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    labelOutOfSq.Visibility = System.Windows.Visibility.Hidden;
                    limitOutOfSq.Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Steps forward one page with wraparound, so clicks starting from page 0 give 1, 2, 0 and
        /// so on.
        /// </summary>
        private void Right_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (page == 2)
                page = 0;
            else
                page++;
            UpdatePage();
        }

        /// <summary>
        /// Derives one visibility per group from page and applies it to that group's label and
        /// limit pairs. For example, page 1 gives Hidden, Visible, Hidden, so only the caster and
        /// max-turn rows show and the optional first-group rows are hidden too.
        /// </summary>
        private void UpdatePage()
        {
            System.Windows.Visibility visable1, visable2, visable3;
            switch (page)
            {
                case 0:
                    visable1 = System.Windows.Visibility.Visible;
                    visable2 = System.Windows.Visibility.Hidden;
                    visable3 = System.Windows.Visibility.Hidden;
                    break;
                case 1:
                    visable1 = System.Windows.Visibility.Hidden;
                    visable2 = System.Windows.Visibility.Visible;
                    visable3 = System.Windows.Visibility.Hidden;
                    break;
                case 2:
                    visable1 = System.Windows.Visibility.Hidden;
                    visable2 = System.Windows.Visibility.Hidden;
                    visable3 = System.Windows.Visibility.Visible;
                    break;
                // Any page value outside 0..2 falls back to the first-group layout.
                default:
                    visable1 = System.Windows.Visibility.Visible;
                    visable2 = System.Windows.Visibility.Hidden;
                    visable3 = System.Windows.Visibility.Hidden;
                    break;
            }
            labelTotalToe.Visibility = visable1;
            labelLeftCamber.Visibility = visable1;
            labelRightCamber.Visibility = visable1;
            // The optional rows follow the first group only while their flag is set; otherwise
            // they stay hidden on every page.
            if (_OutOfSq)
                labelOutOfSq.Visibility = visable1;
            else
                labelOutOfSq.Visibility = System.Windows.Visibility.Hidden;
            if (_SteeringBox)
                labelSteeringBox.Visibility = visable1;
            else
                labelSteeringBox.Visibility = System.Windows.Visibility.Hidden;
            limitTotalToe.Visibility = visable1;
            limitLeftCamber.Visibility = visable1;
            limitRightCamber.Visibility = visable1;
            if (_OutOfSq)
                limitOutOfSq.Visibility = visable1;
            else
                limitOutOfSq.Visibility = System.Windows.Visibility.Hidden;
            if (_SteeringBox)
                limitSteeringBox.Visibility = visable1;
            else
                limitSteeringBox.Visibility = System.Windows.Visibility.Hidden;

            labelLeftCaster.Visibility = visable2;
            labelRightCaster.Visibility = visable2;
            labelLeftMaxTurn.Visibility = visable2;
            labelRightMaxTurn.Visibility = visable2;
            limitLeftCaster.Visibility = visable2;
            limitRightCaster.Visibility = visable2;
            limitLeftMaxTurn.Visibility = visable2;
            limitRightMaxTurn.Visibility = visable2;

            labelLeftTOOT.Visibility = visable3;
            labelRightTOOT.Visibility = visable3;
            labelLeftKPI.Visibility = visable3;
            labelRightKPI.Visibility = visable3;
            limitLeftTOOT.Visibility = visable3;
            limitRightTOOT.Visibility = visable3;
            limitLeftKPI.Visibility = visable3;
            limitRightKPI.Visibility = visable3;
        }

        /// <summary>
        /// Each Set method passes the range and unit straight to the child's SetValue, with
        /// DegreesMinutes as the default unit. It does not change visibility, so it can be called
        /// whichever page is showing.
        /// </summary>
        public void SetTotalToe(double min, double max, JOSAM.Math.AngleUnit unit = JOSAM.Math.AngleUnit.DegreesMinutes)
        {
            limitTotalToe.SetValue(min, max, unit);
        }
        public void SetOutOfSq(double min, double max, JOSAM.Math.AngleUnit unit = JOSAM.Math.AngleUnit.DegreesMinutes)
        {
            limitOutOfSq.SetValue(min, max, unit);
        }
        public void SetSteeringBox(double min, double max, JOSAM.Math.AngleUnit unit = JOSAM.Math.AngleUnit.DegreesMinutes)
        {
            limitSteeringBox.SetValue(min, max, unit);
        }
        /// <summary>
        /// UpdatePage never shows or hides limitParallelism, so its visibility is whatever the
        /// markup gives it.
        /// </summary>
        public void SetParallelism(double min, double max, JOSAM.Math.AngleUnit unit = JOSAM.Math.AngleUnit.DegreesMinutes)
        {
            limitParallelism.SetValue(min, max, unit);
        }
        public void SetLeftCamber(double min, double max, JOSAM.Math.AngleUnit unit = JOSAM.Math.AngleUnit.DegreesMinutes)
        {
            limitLeftCamber.SetValue(min, max, unit);
        }
        public void SetRightCamber(double min, double max, JOSAM.Math.AngleUnit unit = JOSAM.Math.AngleUnit.DegreesMinutes)
        {
            limitRightCamber.SetValue(min, max, unit);
        }
        public void SetLeftCaster(double min, double max, JOSAM.Math.AngleUnit unit = JOSAM.Math.AngleUnit.DegreesMinutes)
        {
            limitLeftCaster.SetValue(min, max, unit);
        }
        public void SetRightCaster(double min, double max, JOSAM.Math.AngleUnit unit = JOSAM.Math.AngleUnit.DegreesMinutes)
        {
            limitRightCaster.SetValue(min, max, unit);
        }
        public void SetLeftKPI(double min, double max, JOSAM.Math.AngleUnit unit = JOSAM.Math.AngleUnit.DegreesMinutes)
        {
            limitLeftKPI.SetValue(min, max, unit);
        }
        public void SetRightKPI(double min, double max, JOSAM.Math.AngleUnit unit = JOSAM.Math.AngleUnit.DegreesMinutes)
        {
            limitRightKPI.SetValue(min, max, unit);
        }
        public void SetLeftMaxTurn(double min, double max, JOSAM.Math.AngleUnit unit = JOSAM.Math.AngleUnit.DegreesMinutes)
        {
            limitLeftMaxTurn.SetValue(min, max, unit);
        }
        public void SetRightMaxTurn(double min, double max, JOSAM.Math.AngleUnit unit = JOSAM.Math.AngleUnit.DegreesMinutes)
        {
            limitRightMaxTurn.SetValue(min, max, unit);
        }
        public void SetLeftTOOT(double min, double max, JOSAM.Math.AngleUnit unit = JOSAM.Math.AngleUnit.DegreesMinutes)
        {
            limitLeftTOOT.SetValue(min, max, unit);
        }
        public void SetRightTOOT(double min, double max, JOSAM.Math.AngleUnit unit = JOSAM.Math.AngleUnit.DegreesMinutes)
        {
            limitRightTOOT.SetValue(min, max, unit);
        }
    }
}
