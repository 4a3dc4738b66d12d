/*
 * Hosts the banner laid out in its XAML; the constructor only loads that markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace VectorControls
{
    /// <summary>
    /// Interaction logic for TCBanner.xaml
    /// </summary>
    public partial class TCBanner : UserControl
    {
        public TCBanner()
        {
            InitializeComponent();
        }
    }
}
