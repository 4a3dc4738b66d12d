namespace VectorControls
{
    using System.Windows;
    using System.Windows.Controls;
    using System;
    using System.Windows.Media;
    /// <summary>
    /// This is the class of OtherSteering.
    /// </summary>
    public partial class OtherSteering
    {

        /// <summary>
        /// This is the constructor of OtherSteering.
        /// </summary>
        public OtherSteering()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// This method sets left toe
        /// </summary>
        public void SetLeftToe(double value)
        {
            // Values at or below -1000 and NaN are ignored, and the wheel keeps its last rotation.
            if (value > -1000 && !double.IsNaN(value))
            {
                // Clamped to ±20 and drawn one degree per unit, with no doubling as on the
                // non-steering drawings. For example, 25 gives 20°.
                if (Math.Abs(value) > 20)//hardcoded values
                {
                    if (value > 0)
                    {
                        value = 20;//hardcoded value
                    }
                    else
                    {
                        value = -20;//hardcoded values
                    }

                }
                RotateTransform transform_left_toe = new RotateTransform(1*value);
                wheel_L.RenderTransformOrigin = new Point(0.5, 0.5);
                wheel_L.RenderTransform = transform_left_toe;
            }
        }

        /// <summary>
        /// This function sets right toe.
        /// </summary>
        public void SetRightToe(double value)
        {
            if (value > -1000 && !double.IsNaN(value))
            {
                if (Math.Abs(value) > 20)//hardcoded values  
                {
                    if (value > 0)
                    {
                        value = 20;//hardcoded value
                    }
                    else
                    {
                        value = -20;//hardcoded values
                    }
                }
                // The sign is reversed so the right wheel mirrors the left. For example, 5 gives
                // -5°.
                RotateTransform transform_right_toe = new RotateTransform(-1 * value);
                wheel_R.RenderTransformOrigin = new Point(0.5, 0.5);
                wheel_R.RenderTransform = transform_right_toe;
            }
        }
    }
}
