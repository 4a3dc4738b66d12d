using System.Windows;
using System.Windows.Controls;

namespace VectorControls
{
    /// <summary>
    /// Interaction logic for TOOT.xaml
    /// </summary>
    public partial class TOOT : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the XAML; named elements stay null until it runs.
        /// </summary>
        public TOOT()
        {
            InitializeComponent();
        }
    }
}
