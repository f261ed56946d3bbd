namespace TalriTiaAppUtilities.ObnevelLog {
	public static class LogUtils {
		/// <summary>
		/// The text a target writes for a message: errors are marked, messages are written as
		/// they are.
		/// </summary>
		public static string PrepareText(LogMessage message) {
			return message.Level == LogLevel.Error ? "ERROR: " + message.Text : message.Text;
		}
	}
}
