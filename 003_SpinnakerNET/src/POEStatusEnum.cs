/*
 * PoE statuses NotSupported = 0, PowerOff = 1 and PowerOn = 2; NUMPOESTATUS is 3.
 */
namespace SpinnakerNET {
	public enum POEStatusEnum {
		NotSupported,
		PowerOff,
		PowerOn,
		NUMPOESTATUS
	}
}
