using System.Windows;
using System.Windows.Controls;

namespace VectorControls
{
    /// <summary>
    /// Interaction logic for Toe.xaml
    /// </summary>
    public partial class Toe : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the XAML; named elements stay null until it runs.
        /// </summary>
        public Toe()
        {
            InitializeComponent();
        }
    }
}
