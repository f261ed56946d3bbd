using System.IO;

namespace TalriTiaNiVisa
{
	public partial class NiVisaManager
	{
		/// <summary>
		/// Looks the code up in the text file at path, whose lines read "code=description"; null
		/// when the file or the code is missing.
		/// </summary>
		public static string GetErrorDescription(string path, string errorCode)
		{
			if (!File.Exists(path)) {
				return null;
			}
			foreach (string line in File.ReadAllLines(path)) {
				int separator = line.IndexOf('=');
				if (separator > 0 && line.Substring(0, separator).Trim() == errorCode) {
					return line.Substring(separator + 1).Trim();
				}
			}
			return null;
		}
	}
}
