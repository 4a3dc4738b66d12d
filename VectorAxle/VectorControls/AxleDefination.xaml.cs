/*
 * Displays one axle in an editable list. Setting AxleType swaps the picture control inside
 * AxleBox. Clicks on the control and on its delete, up and down parts raise events for the owner
 * to handle. Driven is read only inside the AxleType setter, so it must be set before AxleType to
 * take effect.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace VectorControls
{
    public partial class AxleDefination : System.Windows.Controls.UserControl
    {
        Storyboard borderStoryboard;

        public bool Driven = false;

        public AxleDefination()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Declared in the same order as Types.EnumAxleType, so values 0..8 match it numerically;
        /// None comes after them as 9 and has no counterpart there.
        /// </summary>
        public enum EnumAxleType
        {
            PrimarySteering,
            SecondarySteering,
            NonSteering,
            TagAxle,
            IndependentPrimarySteering,
            IndependentSecondarySteering,
            IndependentNonSteering,
            IndependentTagAxle,

            NumberOfEnumAxleType,

            None
        };
        public int AxleNumber;
        public int FrameNumber = 1;
        EnumAxleType type = EnumAxleType.PrimarySteering;
        /// <summary>
        /// Every assignment builds a new child control and replaces the previous one, even when the
        /// type has not changed.
        /// </summary>
        public EnumAxleType AxleType
        {
            get { return type; }
            set
            {
                type = value;
                if (type == EnumAxleType.PrimarySteering)
                {
                    Steering steering = new Steering();
                    AxleBox.Child = steering;
                }
                else if (type == EnumAxleType.SecondarySteering)
                {
                    OtherSteering otherSteering = new OtherSteering();
                    AxleBox.Child = otherSteering;
                }
                else if (type == EnumAxleType.NonSteering)
                {
                    // Driven is read only at this moment; changing it later does not swap the
                    // picture until AxleType is assigned again.
                    if (Driven)
                    {
                        NonSteeringDr nonSteeringDr = new NonSteeringDr();
                        AxleBox.Child = nonSteeringDr;
                    }
                    else
                    {
                        NonSteering nonSteering = new NonSteering();
                        AxleBox.Child = nonSteering;
                    }
                }
                else if (type == EnumAxleType.TagAxle)
                {
                    TAG tag = new TAG();
                    AxleBox.Child = tag;
                }
                else
                {
                    // The independent kinds and NumberOfEnumAxleType all get the driven
                    // non-steering picture. None returns early, so type holds None while AxleBox
                    // keeps the previous child.
                    if (type == EnumAxleType.None)
                        return;
                    NonSteeringDr nonSteeringDr = new NonSteeringDr();
                    AxleBox.Child = nonSteeringDr;
                }
            }
        }

        /// <summary>
        /// Each event is raised with this control as sender, letting one shared handler tell which
        /// axle was clicked; nothing is raised when no handler is attached.
        /// </summary>
        public event EventHandler AxleUp = null;
        public event EventHandler AxleSelect = null;
        public event EventHandler AxleDown = null;
        public event EventHandler AxleDelete = null;

        private void UserControl_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (AxleSelect != null)
                AxleSelect(this, new EventArgs());
        }

        private void Delete_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (AxleDelete != null)
                AxleDelete(this, new EventArgs());
        }

        private void Up_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (AxleUp != null)
                AxleUp(this, new EventArgs());
        }

        private void Down_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (AxleDown != null)
                AxleDown(this, new EventArgs());
        }
    }
}
