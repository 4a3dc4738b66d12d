/*
 * Plain user control whose constructor only loads its XAML layout.
 */
namespace VectorAxle
{
    public partial class UserControl1 : System.Windows.Controls.UserControl
    {
        public UserControl1()
        {
            InitializeComponent();
        }
    }
}
