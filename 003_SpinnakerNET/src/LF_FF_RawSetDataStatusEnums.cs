/*
 * Five raw set data statuses valued 0 to 4; NUM_LF_FF_RAWSETDATASTATUS is 5.
 */
namespace SpinnakerNET {
	public enum LF_FF_RawSetDataStatusEnums {
		LF_FF_RawSetDataOK,
		LF_FF_RawSetDataReading,
		LF_FF_RawSetDataWriting,
		LF_FF_RawSetDataSizeNotCorrect,
		LF_FF_RawSetDataCRCerror,
		NUM_LF_FF_RAWSETDATASTATUS
	}
}
