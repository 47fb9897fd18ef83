/*
 * Seven LUT statuses valued 0 to 6; NUM_LUTSTATUS is 7, their count.
 */
namespace SpinnakerNET {
	public enum LUTStatusEnums {
		LUT_Idle,
		LUT_Started,
		LUT_Restarted,
		LUT_TooMuchEntries,
		LUT_NotEnoughEntries,
		LUT_Stored,
		LUT_NotStarted,
		NUM_LUTSTATUS
	}
}
