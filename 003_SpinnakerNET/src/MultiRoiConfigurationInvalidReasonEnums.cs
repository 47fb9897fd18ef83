/*
 * Eight invalid reasons, from None = 0 to MinY = 7; NUM_MULTIROICONFIGURATIONINVALIDREASON is 8.
 */
namespace SpinnakerNET {
	public enum MultiRoiConfigurationInvalidReasonEnums {
		None,
		SensorSpecific,
		OverlapX,
		OverlapY,
		BoundX,
		BoundY,
		MinX,
		MinY,
		NUM_MULTIROICONFIGURATIONINVALIDREASON
	}
}
