/*
 * A length kept in meters; Inches divides by 0.0254, the exact number of meters per inch, which
 * Angle uses for its inch offsets.
 */
namespace JOSAM.Math
{
    public struct Lenght
    {
        private readonly double meters;

        private Lenght(double meters)
        {
            this.meters = meters;
        }

        internal double Inches
        {
            get { return meters / 0.0254; }
        }

        public static Lenght FromMeter(double meters)
        {
            return new Lenght(meters);
        }
    }
}
