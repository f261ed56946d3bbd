/*
 * Exception for a failed open, combining the resource string with the hex status code and its
 * known description.
 */
using TalriTiaNiVisa;

namespace TalriTiaNiVisa
{
	public class NiVisaOpenException : NiVisaException
	{
		public NiVisaOpenException(string rsrc, int viStatus)
			: base(NiVisaLibrary.FormatStatusMessage(rsrc, viStatus), viStatus)
		{
		}
	}
}
