namespace VectorControls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// This is the class of CamberSteer.
    /// </summary>
    public partial class CamberSteer
    {

        /// <summary>
        /// This is the constructor of CamberSteer
        /// </summary>
        public CamberSteer()
        {
            // Builds the control from its XAML; named elements stay null until this call.
            this.InitializeComponent();

        }


    }
}
