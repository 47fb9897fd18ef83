/*
 * Two coefficient sets valued 0 and 1; NUM_LENSSHADINGCOEFFICIENTACTIVESET is 2.
 */
namespace SpinnakerNET {
	public enum LensShadingCoefficientActiveSetEnums {
		UserShadingCoeff1,
		UserShadingCoeff2,
		NUM_LENSSHADINGCOEFFICIENTACTIVESET
	}
}
