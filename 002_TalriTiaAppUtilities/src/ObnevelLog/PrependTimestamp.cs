using System.Globalization;

namespace TalriTiaAppUtilities.ObnevelLog {
	/// <summary>
	/// Puts the message's own time in front of its text.
	/// </summary>
	public class PrependTimestamp : ILogPreprocessor {
		public void Preprocess(ref LogMessage message) {
			message.Text = message.Time.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + message.Text;
		}

		public void Clear() {
		}
	}
}
