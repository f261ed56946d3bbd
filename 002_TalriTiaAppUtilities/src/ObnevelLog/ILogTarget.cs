/*
 * Contract for a log destination that writes messages, returns or clears its contents, and exposes
 * a file name.
 */
namespace TalriTiaAppUtilities.ObnevelLog {
	public interface ILogTarget {
		void Write(LogMessage message);
		string GetContents();
        void ClearContents();
        string FileName { get; }
	}
}
