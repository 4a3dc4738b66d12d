/*
 * Axle kinds; Utilities casts an axle's int type to these to choose each drawing.
 */
namespace CamAlignerWheelAlignmentReport
{
	public enum AxleTypes
	{
		PrimarySteering,
		SecondarySteering,
		NonSteering,
		TagAxle,
		IndependentPrimarySteering,
		IndependentSecondarySteering,
		IndependentNonSteering,
		IndependentTagAxle,
		ReferenceAxle,
		NonSteeringDriven,
		NonSteeringSingle
	};
}
