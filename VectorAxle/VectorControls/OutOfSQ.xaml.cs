using System.Windows;
using System.Windows.Controls;

namespace VectorControls
{
    /// <summary>
    /// Interaction logic for OutOfSQ.xaml
    /// </summary>
    public partial class OutOfSQ : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the XAML; named elements stay null until it runs.
        /// </summary>
        public OutOfSQ()
        {
            InitializeComponent();
        }
    }
}
