/*
 * Exception for a failed write, combining the given text with the hex status code and its
 * description.
 */
using TalriTiaNiVisa;

namespace TalriTiaNiVisa
{
	public class NiVisaWriteException : NiVisaException
	{
		public NiVisaWriteException(string text, int viStatus)
			: base(NiVisaLibrary.FormatStatusMessage(text, viStatus), viStatus)
		{
		}
	}
}
