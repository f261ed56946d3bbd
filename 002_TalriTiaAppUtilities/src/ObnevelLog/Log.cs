using System;

namespace TalriTiaAppUtilities.ObnevelLog {
	/// <summary>
	/// The application's log. Create makes the logger that the static methods write to; before
	/// it is called they write nowhere.
	/// </summary>
	public static class Log {
		private static Logger current;

		/// <summary>
		/// The logger made by the last Create call, or null.
		/// </summary>
		public static Logger Current { get { return current; } }

		public static Logger Create(string name) {
			current = new Logger(name);
			return current;
		}

		public static void Message(string text) {
			current?.Write(LogLevel.Message, text);
		}

		public static void Print(string text) {
			Message(text);
		}

		public static void Error(string text) {
			current?.Write(LogLevel.Error, text);
		}

		public static void Error(Exception exception) {
			Error(exception.ToString());
		}

		public static void Exception(Exception exception) {
			Error(exception);
		}
	}
}
