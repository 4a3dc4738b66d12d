using System.Windows;
using System.Windows.Controls;

namespace VectorControls
{
    /// <summary>
    /// Interaction logic for Offset.xaml
    /// </summary>
    public partial class Offset : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the XAML; named elements stay null until it runs.
        /// </summary>
        public Offset()
        {
            InitializeComponent();
        }
    }
}
