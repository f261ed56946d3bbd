using System;

namespace TalriTiaAppUtilities.ObnevelLog {
	/// <summary>
	/// One log record: its level, when it was made and its text. Preprocessors get it by ref and
	/// may replace the text.
	/// </summary>
	public struct LogMessage {
		public LogLevel Level;
		public DateTime Time;
		public string Text;

		public LogMessage(LogLevel level, string text) {
			Level = level;
			Time = DateTime.Now;
			Text = text;
		}
	}
}
