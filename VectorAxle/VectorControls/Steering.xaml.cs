using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace VectorControls
{
    /// <summary>
    /// Interaction logic for Steering
    /// </summary>
    public partial class Steering : UserControl
    {
        public Steering()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Method to set the toe of the left wheel
        /// </summary>
        /// <param name="value"></param>
        public void SetLeftToe(double value)
        {
            // Values at or below -1000 and NaN are ignored, and the wheel keeps its last rotation.
            if (value > -1000 && !Double.IsNaN(value))
            {
                // Clamped to ±20, one degree per unit. For example, -30 gives -20°.
                if (Math.Abs(value) > 20)
                {
                    if (value > 0) value = 20;
                    else value = -20;
                }
                wheel_L.RenderTransformOrigin = new Point(.5, .5);
                RotateTransform r = new RotateTransform(1 * value);
                wheel_L.RenderTransform = r;
            }
        }

        /// <summary>
        /// Method to set the toe of the right wheel
        /// </summary>
        /// <param name="value"></param>
        public void SetRightToe(double value)
        {
            if (value > -1000 && !Double.IsNaN(value))
            {
                if (Math.Abs(value) > 20)
                {
                    if (value > 0) value = 20;
                    else value = -20;
                }
                wheel_R.RenderTransformOrigin = new Point(.5, .5);
                // Negated so the right wheel mirrors the left. For example, 5 gives -5°.
                RotateTransform r = new RotateTransform(-1 * value);
                wheel_R.RenderTransform = r;
            }
        }

        /// <summary>
        /// Method to set the module to right hand drive instead of left hand drive
        /// </summary>
        public void RightHandDrive()
        {
            // Mirrors the axle horizontally about its centre. The same scale is set every time, so
            // a second call does not undo the flip. Any other transform on the axle is replaced.
            ScaleTransform s = new ScaleTransform(-1, 1);
            axel.RenderTransformOrigin = new Point(.5, .5);
            axel.RenderTransform = s;
        }
    }
}
