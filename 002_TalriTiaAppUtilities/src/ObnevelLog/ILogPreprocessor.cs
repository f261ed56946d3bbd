/*
 * Contract that takes a LogMessage by ref, so an implementation can replace it, plus a Clear
 * method.
 */
namespace TalriTiaAppUtilities.ObnevelLog {
	public interface ILogPreprocessor {
		void Preprocess(ref LogMessage message);
		void Clear();
	}
}
