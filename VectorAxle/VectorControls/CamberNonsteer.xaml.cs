namespace VectorControls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// This is the class of CamberNonsteer.
    /// </summary>
    public partial class CamberNonsteer
    {
        /// <summary>
        /// This is the constructor of CamberNonsteer
        /// </summary>
        public CamberNonsteer()
        {
            // Loads the XAML markup and named elements, so it must run before anything uses them.
            this.InitializeComponent();

        }
    }
}
