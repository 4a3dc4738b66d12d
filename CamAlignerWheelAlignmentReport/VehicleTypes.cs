/*
 * Seven vehicle categories, numbered from zero in order, Bus first.
 */
namespace CamAlignerWheelAlignmentReport
{
	public enum VehicleTypes
	{
		Bus,
		Truck,
		Trailer,
		SemiTrailer,
		Articulated,
		CombinedVehicle,
		SingleAxle
	};
}
