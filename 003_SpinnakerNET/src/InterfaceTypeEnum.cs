/*
 * Six interface types valued 0 to 5; NUMINTERFACETYPE is 6, their count.
 */
namespace SpinnakerNET {
	public enum InterfaceTypeEnum {
		GigEVision,
		CameraLink,
		CameraLinkHS,
		CoaXPress,
		USB3Vision,
		Custom,
		NUMINTERFACETYPE
	}
}
