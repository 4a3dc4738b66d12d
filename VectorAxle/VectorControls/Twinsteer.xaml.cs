using System.Windows;
using System.Windows.Controls;

namespace VectorControls
{
    /// <summary>
    /// Interaction logic for Twinsteer.xaml
    /// </summary>
    public partial class Twinsteer : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the XAML; named elements stay null until it runs.
        /// </summary>
        public Twinsteer()
        {
            InitializeComponent();
        }
    }
}
