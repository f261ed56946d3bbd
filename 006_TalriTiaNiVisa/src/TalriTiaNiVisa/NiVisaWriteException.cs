using TalriTiaNiVisa;

namespace TalriTiaNiVisa
{
	/// <summary>
	/// Caller text becomes the message prefix before the status code.
	/// </summary>
	public class NiVisaWriteException : NiVisaException
	{
		public NiVisaWriteException(string text, int viStatus)
			: base(Module1.FormatStatusMessage(text, viStatus), viStatus)
		{
		}
	}
}
