using System.Windows;
using System.Windows.Controls;

namespace VectorControls
{
    /// <summary>
    /// Interaction logic for TotalToe.xaml
    /// </summary>
    public partial class TotalToe : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the XAML; named elements stay null until it runs.
        /// </summary>
        public TotalToe()
        {
            InitializeComponent();
        }
    }
}
