namespace VectorControls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// This is the class of KPI.
    /// </summary>
    public partial class KPI
    {
        
        /// <summary>
        /// This is the constructor of KPI
        /// </summary>
        public KPI()
        {
            // Loads the XAML markup; any later code touching named elements must follow this.
            this.InitializeComponent();
            
        } 
    }
}
