/*
 * Exception for a failed attribute write, with both attribute and status codes shown in hex.
 */
using TalriTiaNiVisa;

namespace TalriTiaNiVisa
{
	public class NiVisaSetAttributeException : NiVisaException
	{
		public NiVisaSetAttributeException(int attribute, int viStatus)
			: base(NiVisaLibrary.FormatAttributeMessage(attribute, viStatus), viStatus)
		{
		}
	}
}
