/*
 * Exception for a failed read: "Read error" plus the hex status code and its description, or
 * "n/a".
 */
using TalriTiaNiVisa;

namespace TalriTiaNiVisa
{
	public class NiVisaReadException : NiVisaException
	{
		public NiVisaReadException(int viStatus)
			: base(NiVisaLibrary.FormatStatusMessage("Read error", viStatus), viStatus)
		{
		}
	}
}
