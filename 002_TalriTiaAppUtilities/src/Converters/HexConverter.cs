using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace TalriTiaAppUtilities.Converters
{
	/// <summary>
	/// Utilities for converting between hex strings and binary data.
	/// </summary>
	public class HexConverter
	{
		/// <summary>
		/// Converts string with hex characters to byte array.
		/// </summary>
		/// <param name="str">String with hex chars, e.g. "0F6A03BCEE0212" but not "0x0F, 0x6A"</param>
		/// <exception cref="System.FormatException">Unable to convert string</exception>
		/// <returns>Converted byte array</returns>
		public static byte[] HexStringToByteArray(string str)
		{
			// All non-hex characters are dropped, so "0x0F, 0x6A" becomes "0F06A" and the "x"
			// digits shift the meaning.
			string hex = Regex.Replace(str, "[^a-fA-F0-9]", String.Empty);
			// An odd digit count returns null, not an exception.
			if (hex.Length % 2 != 0)
				return null;

			// Some exception messages to be used below
			string exc_message = String.Format("HexConverter: Input hex string has wrong format: {0}", str);

			try {
				// Takes every even index and parses two digits, e.g. "0F6A" gives bytes 0x0F and
				// 0x6A.
				return Enumerable.Range(0, hex.Length)
					.Where(x => x % 2 == 0)
					.Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
					.ToArray();
			} catch (ArgumentException ex) {
				throw new FormatException(exc_message, ex);
			} catch (FormatException ex) {
				throw new FormatException(exc_message, ex);
			} catch (OverflowException ex) {
				throw new FormatException(exc_message, ex);
			}
		}
	}
}
