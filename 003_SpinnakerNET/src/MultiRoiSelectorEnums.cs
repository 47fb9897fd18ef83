/*
 * ROI0 to ROI7 valued 0 to 7; NUM_MULTIROISELECTOR is 8, their count.
 */
namespace SpinnakerNET {
	public enum MultiRoiSelectorEnums {
		ROI0,
		ROI1,
		ROI2,
		ROI3,
		ROI4,
		ROI5,
		ROI6,
		ROI7,
		NUM_MULTIROISELECTOR
	}
}
