/*
 * LogicBlock0 = 0 and LogicBlock1 = 1; NUM_LOGICBLOCKSELECTOR is 2, their count.
 */
namespace SpinnakerNET {
	public enum LogicBlockSelectorEnums {
		LogicBlock0,
		LogicBlock1,
		NUM_LOGICBLOCKSELECTOR
	}
}
