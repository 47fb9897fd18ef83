/*
 * Five activation kinds valued 0 to 4; NUM_LOGICBLOCKLUTINPUTACTIVATION is 5, their count.
 */
namespace SpinnakerNET {
	public enum LogicBlockLUTInputActivationEnums {
		LevelLow,
		LevelHigh,
		FallingEdge,
		RisingEdge,
		AnyEdge,
		NUM_LOGICBLOCKLUTINPUTACTIVATION
	}
}
