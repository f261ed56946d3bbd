/*
 * Exception for a failed attribute read, with both attribute and status codes shown in hex.
 */
using TalriTiaNiVisa;

namespace TalriTiaNiVisa
{
	public class NiVisaGetAttributeException : NiVisaException
	{
		public NiVisaGetAttributeException(int attribute, int viStatus)
			: base(NiVisaLibrary.FormatAttributeMessage(attribute, viStatus), viStatus)
		{
		}
	}
}
