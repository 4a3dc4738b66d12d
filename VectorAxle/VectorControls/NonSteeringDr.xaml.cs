/*
 * Draws an axle without steering: its two left wheels and two right wheels rotate on screen to
 * show toe, and the whole control rotates to show out-of-square. Each setter clamps its input and
 * builds one RotateTransform about the element centre, which the paired wheels share. The setters
 * are independent and can be called in any order.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace VectorControls
{
    /// <summary>
    /// Interaction logic for NonSteeringDr.xaml
    /// </summary>
    public partial class NonSteeringDr : UserControl
    {
        public NonSteeringDr()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Method to set the left toe of the axle
        /// </summary>
        /// <param name="value"></param>
        public void SetLeftToe(double value)
        {
            // Clamps to [-10, 10], so 14 becomes 10 and -12 becomes -10.
            if (Math.Abs(value) > 10) value = 10 * Math.Sign(value);
            // The angle is doubled so that small toe shows clearly: a toe of 3 turns both left
            // wheels 6 degrees clockwise.
            RotateTransform r = new RotateTransform(2 * value);
            wheel_L1.RenderTransformOrigin = new Point(.5, .5);
            wheel_L1.RenderTransform = r;
            wheel_L2.RenderTransformOrigin = new Point(.5, .5);
            wheel_L2.RenderTransform = r;
        }

        /// <summary>
        /// Method to set the right toe of the axle
        /// </summary>
        /// <param name="value"></param>
        public void SetRightToe(double value)
        {
            if (Math.Abs(value) > 10) value = 10 * Math.Sign(value);
            // The sign is negated so the right side mirrors the left: a toe of 3 turns the right
            // wheels 6 degrees counterclockwise.
            RotateTransform r = new RotateTransform(-2 * value);
            wheel_R1.RenderTransformOrigin = new Point(.5, .5);
            wheel_R1.RenderTransform = r;
            wheel_R2.RenderTransformOrigin = new Point(.5, .5);
            wheel_R2.RenderTransform = r;
        }

        public void SetOutOfSquare(double value)
        {
            // Values at or below -1000 and NaN are ignored, which leaves the previous rotation in
            // place.
            if (value > -1000 && !Double.IsNaN(value))
            {
                if (Math.Abs(value) > 5)
                {
                    if (value > 0) value = 5;
                    else value = -5;
                }
                // After clamping to [-5, 5], the whole control turns by the negated value, so an
                // input of 7 turns it 5 degrees counterclockwise.
                RotateTransform r = new RotateTransform(-1 * value);
                this.RenderTransformOrigin = new Point(.5, .5);
                this.RenderTransform = r;


                this.RenderTransformOrigin = new Point(.5, .5);
                this.RenderTransform = r;
            }
        }
    }
}
