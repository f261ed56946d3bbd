using System;

namespace TalriTiaNiVisa
{
	/// <summary>
	/// Base of the VISA exceptions; ErrorCode holds the VISA status of the failed call.
	/// </summary>
	public class NiVisaException : Exception
	{
		public const int ViErrorSystemError = unchecked((int)0xBFFF0000);

		public const int ViErrorInvObject = unchecked((int)0xBFFF000E);

		public const int ViErrorRsrcLocked = unchecked((int)0xBFFF000F);

		public const int ViErrorInvExpr = unchecked((int)0xBFFF0010);

		public const int ViErrorRsrcNotFound = unchecked((int)0xBFFF0011);

		public const int ViErrorInvRsrcName = unchecked((int)0xBFFF0012);

		public const int ViErrorTimeOut = unchecked((int)0xBFFF0015);

		public const int ViErrorNsupAttr = unchecked((int)0xBFFF001D);

		public const int ViErrorIo = unchecked((int)0xBFFF003E);

		public const int ViErrorConnectionLost = unchecked((int)0xBFFF00A6);

		private readonly int errorCode;

		public NiVisaException(string message, int errorCode)
			: base(message)
		{
			this.errorCode = errorCode;
		}

		public int ErrorCode
		{
			get { return errorCode; }
		}

		/// <summary>
		/// Text of a known VISA status; null for any other.
		/// </summary>
		public static string GetKnownErrorCodeDescription(int errorCode)
		{
			switch (errorCode) {
				case ViErrorSystemError:
					return "Unknown system error (miscellaneous error).";
				case ViErrorInvObject:
					return "The given session or object reference is invalid.";
				case ViErrorRsrcLocked:
					return "The resource is locked by another session.";
				case ViErrorInvExpr:
					return "Invalid expression specified for search.";
				case ViErrorRsrcNotFound:
					return "The device or resource is not present in the system.";
				case ViErrorInvRsrcName:
					return "Invalid resource reference specified. Parsing error.";
				case ViErrorTimeOut:
					return "Timeout expired before operation completed.";
				case ViErrorNsupAttr:
					return "The specified attribute is not supported by the referenced object.";
				case ViErrorIo:
					return "Could not perform operation because of I/O error.";
				case ViErrorConnectionLost:
					return "The connection for the given session has been lost.";
				default:
					return null;
			}
		}
	}
}
