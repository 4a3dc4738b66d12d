namespace VectorControls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// This is the class of Max_turn.
    /// </summary>
    public partial class Maxturn
    {

        /// <summary>
        /// This is the constructor of Max_turn.
        /// </summary>
        public Maxturn()
        {
            // Creates the control's XAML elements; without this call the control shows nothing.
            this.InitializeComponent();
        }
        
    }
}
