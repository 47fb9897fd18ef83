/*
 * LUT selectors Value = 0 and Enable = 1; NUM_LOGICBLOCKLUTSELECTOR is 2.
 */
namespace SpinnakerNET {
	public enum LogicBlockLUTSelectorEnums {
		Value,
		Enable,
		NUM_LOGICBLOCKLUTSELECTOR
	}
}
