/*
 * Levels step by 100, from LOG_LEVEL_FATAL at 0 to LOG_LEVEL_NOTSET at 800; LOG_LEVEL_OFF sits
 * below them all at -1.
 */
namespace SpinnakerNET {
	public enum ManagedLoggingLevel {
		LOG_LEVEL_OFF = -1,
		LOG_LEVEL_FATAL = 0,
		LOG_LEVEL_ALERT = 100,
		LOG_LEVEL_CRIT = 200,
		LOG_LEVEL_ERROR = 300,
		LOG_LEVEL_WARN = 400,
		LOG_LEVEL_NOTICE = 500,
		LOG_LEVEL_INFO = 600,
		LOG_LEVEL_DEBUG = 700,
		LOG_LEVEL_NOTSET = 800
	}
}
