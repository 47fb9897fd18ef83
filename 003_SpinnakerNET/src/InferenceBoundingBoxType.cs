/*
 * Bounding box shapes with explicit values: RECTANGLE 0, CIRCLE 1 and ROTATED_RECTANGLE 2.
 */
namespace SpinnakerNET {
	public enum InferenceBoundingBoxType {
		RECTANGLE = 0,
		CIRCLE = 1,
		ROTATED_RECTANGLE = 2
	}
}
