/*
 * Enums shared across the axle code: axle kinds, limit comparison kinds, and whether before, after
 * or both values apply.
 */
namespace VectorAxle
{
    public class Types
    {
        public enum EnumAxleType
        {
            PrimarySteering = 0,
            SecondarySteering = 1,
            NonSteering = 2,
            TagAxle = 3,
            IndependentPrimarySteering = 4,
            IndependentSecondarySteering = 5,
            IndependentNonSteering = 6,
            IndependentTagAxle = 7,
            /// <summary>
            /// Count of the eight real axle kinds, usable as a loop bound or array size; it is not
            /// an axle kind itself.
            /// </summary>
            NumberOfEnumAxleType = 8,
        }

        public enum EnumLimitType
        {
            None = 0,
            Equal = 1,
            Over = 2,
            Under = 3,
        }

        public enum ValueModeType
        {
            BeforeAndAfter = 0,
            Before = 1,
            After = 2,
        }
    }
}
