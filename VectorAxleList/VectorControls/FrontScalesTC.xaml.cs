using System.Windows.Controls;

namespace VectorControls
{
	/// <summary>
	/// The scales under the wheels, a picture that TCDiagnose places above and below the axles
	/// </summary>
	public partial class FrontScalesTC : UserControl
	{
		public FrontScalesTC()
		{
			// A picture only; nothing runs beyond loading the XAML.
			InitializeComponent();
		}
	}
}
