namespace VectorControls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// This is the class of Caster.
    /// </summary>
    public partial class Caster
    {


        /// <summary>
        /// This is the constructor of Caster
        /// </summary>
        public Caster()
        {
            // Must run first, as it loads the XAML that defines this control's elements.
            this.InitializeComponent();
        }



    }
}
