/*
 * Input0 to Input3 valued 0 to 3; NUM_LOGICBLOCKLUTINPUTSELECTOR is 4.
 */
namespace SpinnakerNET {
	public enum LogicBlockLUTInputSelectorEnums {
		Input0,
		Input1,
		Input2,
		Input3,
		NUM_LOGICBLOCKLUTINPUTSELECTOR
	}
}
