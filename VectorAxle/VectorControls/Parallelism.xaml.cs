using System.Windows;
using System.Windows.Controls;

namespace VectorControls
{
    /// <summary>
    /// Interaction logic for Parallelism.xaml
    /// </summary>
    public partial class Parallelism : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the XAML; named elements stay null until it runs.
        /// </summary>
        public Parallelism()
        {
            InitializeComponent();
        }
    }
}
