/*
 * Two log levels: Message is 0, and Error follows as 1.
 */
namespace TalriTiaAppUtilities.ObnevelLog {
	public enum LogLevel { Message = 0,  Error };
}
