/*
 * Nine sequence statuses in declaration order, from LF_FF_SequenceProgramIdle = 0 to
 * LF_FF_SequenceLoadFailed = 8; NUM_LF_FF_SEQUENCESTATUS is 9.
 */
namespace SpinnakerNET {
	public enum LF_FF_SequenceStatusEnums {
		LF_FF_SequenceProgramIdle,
		LF_FF_SequenceProgramming,
		LF_FF_SequenceProgramFinished,
		LF_FF_SequenceProgramFailed,
		LF_FF_SequenceProgrammingNotStarted,
		LF_FF_SequenceProgramLimitReached,
		LF_FF_SequenceSaved,
		LF_FF_SequenceLoaded,
		LF_FF_SequenceLoadFailed,
		NUM_LF_FF_SEQUENCESTATUS
	}
}
