/*
 * Log types with explicit values: GENTL 0, SPINNAKER 1, SPINNAKERNET 2 and NONE 3.
 */
namespace SpinnakerNET {
	public enum ManagedLogType {
		GENTL = 0,
		SPINNAKER = 1,
		SPINNAKERNET = 2,
		NONE = 3
	}
}
