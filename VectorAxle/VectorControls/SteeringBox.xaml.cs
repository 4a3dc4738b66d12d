/*
 * Code-behind for a steering-box drawing whose one behavior mirrors the axel element left-to-right
 * for right-hand drive.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VectorControls
{
    /// <summary>
    /// Interaction logic for SteeringBox.xaml
    /// </summary>
    public partial class SteeringBox : UserControl
    {
        public SteeringBox()
        {
            InitializeComponent();
        }

        public void RightHandDrive()
        {
            // A scale of -1 about origin 0.5,0.5 flips the element in place. Repeated calls
            // reapply the flip rather than undo it.
            ScaleTransform transform = new ScaleTransform(-1,1);
            axel.RenderTransformOrigin = new Point(0.5, 0.5);
            axel.RenderTransform = transform;
        }
    }
}
