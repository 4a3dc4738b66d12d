namespace VectorControls
{
    using System.Windows;
    using System.Windows.Controls;
    using System;
    using System.Windows.Media;
    /// <summary>
    /// This is the class of NonSteering.
    /// </summary>
    public partial class NonSteering
    {
        /// <summary>
        /// This is the constructor of nonsteering.
        /// </summary>
        public NonSteering()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// This method sets Left Toe
        /// </summary>
        public void SetLeftToe(double value)
        {
            {
                // Toe is clamped to ±10 and then doubled, so the drawn wheel turns at most ±20
                // degrees. For example, 3 gives 6° and 15 gives 20°. There is no NaN or -1000
                // check here, unlike SetOutOfSquare.
                if (Math.Abs(value) > 10)//hardcoded values
                {
                    if (value > 0)
                    {
                        value = 10;//hardcoded values
                    }
                    else
                    {
                        value = -10;//hardcoded values
                    }

                }

                RotateTransform transform_left_toe = new RotateTransform( 2 *value);
                Wheels_L.RenderTransformOrigin = new Point(0.5, 0.5);
                Wheels_L.RenderTransform = transform_left_toe;
            }
        }

        /// <summary>
        /// This method sets Right Toe
        /// </summary>
        public void SetRightToe(double value)
        {
            {
                if (Math.Abs(value) > 10)//hardcoded values
                {
                    if (value > 0)
                    {
                        value = 10;//hardcoded value
                    }
                    else
                    {
                        value = -10;//hardcoded values
                    }
                }

                // The factor is negated so equal left and right toe values rotate the wheels as
                // mirror images. For example, 3 gives -6°.
                RotateTransform transform_right_toe = new RotateTransform(-2 * value);
                Wheels_R.RenderTransformOrigin = new Point(0.5, 0.5);
                Wheels_R.RenderTransform = transform_right_toe;
            }
        }

        /// <summary>
        /// This method sets Out of Square
        /// </summary>
        public void SetOutOfSquare(double value)
        {
            // Values at or below -1000 and NaN are ignored, and the axle keeps its last rotation.
            if (value > -1000 && !double.IsNaN(value))
            {
                // Clamped to ±5 and applied with the sign reversed, one degree per unit. For
                // example, 2 gives -2° and -8 gives 5°.
                if(Math.Abs(value) > 5)//hardcoded values
                {
                    if(value > 0)
                    {
                        value = 5;//hardcoded value
                    }
                    else
                    {
                        value = -5;//hardcoded values
                    }
                }
                RotateTransform transform_left_out_of_square = new RotateTransform (-1 * value);
                axel.RenderTransformOrigin = new Point(0.5, 0.5);
                axel.RenderTransform = transform_left_out_of_square;

                axel.RenderTransformOrigin = new Point(0.5, 0.5);
                axel.RenderTransform = transform_left_out_of_square;

            }
        }
    }
}
