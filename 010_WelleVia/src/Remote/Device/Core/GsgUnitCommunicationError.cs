/*
 * Builds the communication errors raised by the unit wrapper through one private constructor and
 * four factories. Each factory fills in a fixed or translated message and a details string
 * assembled from resource, operation and inner-exception parts. The VISA and SCPI factories attach
 * the caught exception as InnerException, which is what the retry logic inspects for timeouts.
 */
using TalriTiaNiVisa;
using WelleVia.Exceptions;
using WelleVia.Translation;
using System;

namespace WelleVia.Remote.Device.Core
{
    public class GsgUnitCommunicationError : GsgUnitException
    {
        /// <summary>
        /// Records the direction of the failed exchange; it appears in the details only when detail
        /// text is also given.
        /// </summary>
        public enum IoOperation
        {
            Unknown = 0,
            Read,
            Write,
            ReadWrite,
        }

        private GsgUnitCommunicationError(string message, string details, string visaAddress, Exception inner = null) : base(message, details, visaAddress, inner)
        {
        }


        /// <summary>
        /// The VISA exception is passed on as InnerException, so callers can still read its error
        /// code after wrapping.
        /// </summary>
        public static GsgUnitCommunicationError CreateVisaIOError(NiVisaException ex, string visaAddress = "",
                IoOperation operation = IoOperation.Unknown, string operationDetails = null)
        {
            string message = 'U' + "nit communication error";
            return new GsgUnitCommunicationError(message, CreateDetailsString(CreateResourceInfo(visaAddress),
                        GetOperationDetailsInfo(operation, operationDetails),
                        CreateInnerExceptionInfo(ex)), visaAddress, ex);
        }

        public static GsgUnitCommunicationError CreateScpiError(DevSystErrException ex, string visaAddress = "",
                IoOperation operation = IoOperation.Unknown, string operationDetails = null)
        {
            string message = string.Format("{0} {1}", "SCPI error", "detected");
            return new GsgUnitCommunicationError(message, CreateDetailsString(CreateResourceInfo(visaAddress),
                        GetOperationDetailsInfo(operation, operationDetails),
                        CreateInnerExceptionInfo(ex)), visaAddress, ex);
        }

        /// <summary>
        /// The inner exception is only described in the details text and is not attached as
        /// InnerException.
        /// </summary>
        public static GsgUnitCommunicationError CreateConnectionError(string visaAddress = "",
                System.Exception inner = null)
        {
            string message = 'C' + "an't connect to the unit";
            return new GsgUnitCommunicationError(message, CreateDetailsString(CreateResourceInfo(visaAddress),
                        CreateInnerExceptionInfo(inner)), visaAddress);
        }

        /// <summary>
        /// Uses a translated message; as with connection errors, the inner exception appears only
        /// in the details.
        /// </summary>
        public static GsgUnitCommunicationError CreateUnitDisconnectedError(string visaAddress,
                System.Exception inner = null)
        {
            string message = WelleViaTranslation.GsgUnitErrDisconnectedOrTurnedOff();
            return new GsgUnitCommunicationError(message, CreateDetailsString(CreateResourceInfo(visaAddress),
                        CreateInnerExceptionInfo(inner)), visaAddress);
        }

        /// <summary>
        /// Returns null when there is no detail text, so the operation kind is dropped as well;
        /// otherwise gives, for example, "I/O direction: Write; Details: *IDN?".
        /// </summary>
        protected static string GetOperationDetailsInfo(IoOperation operation, string operationDetails)
        {
            if (!string.IsNullOrEmpty(operationDetails))
                return $"{"I/O direction"}: {operation}; {"Details"}: {operationDetails}";
            return null;
        }
    }
}
