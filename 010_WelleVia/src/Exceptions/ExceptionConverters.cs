/*
 * Maps NI-VISA exceptions to a BaseException. Its headline is a translated text chosen by VISA
 * error code, its details are the original message, and the original is kept as the inner
 * exception. ConvertVisaException returns null both for null input and for any exception that is
 * not a NiVisaException, so a null result means the caller still holds an unconverted exception.
 */
using TalriTiaAppUtilities.Converters;
using TalriTiaNiVisa;
using WelleVia.Translation;
using System;

namespace WelleVia.Exceptions
{
    public class ExceptionConverters
    {
        public static bool IsNiVisaException(Exception e)
        {
            return (e is NiVisaException);
        }

        public static Exception ConvertVisaException(Exception e)
        {
            if (e == null)
            {
                return null;
            }
            else if (IsNiVisaException(e))
            {
                var visaEx = (NiVisaException)e;
                string errorText;
                // The codes are checked one after another, and any code not listed falls back to
                // the generic device-connection text.
                if (visaEx.ErrorCode == NiVisaException.ViErrorRsrcLocked)
                {
                    errorText = WelleViaTranslation.ErrDevConnectionRsrcLocked();
                }
                else if (visaEx.ErrorCode == NiVisaException.ViErrorRsrcNotFound)
                {
                    errorText = WelleViaTranslation.ErrDevConnectionRsrcNotFound();
                }
                else if (visaEx.ErrorCode == NiVisaException.ViErrorSystemError)
                {
                    errorText = WelleViaTranslation.ErrDevSystError();
                }
                else if (visaEx.ErrorCode == NiVisaException.ViErrorConnectionLost)
                {
                    errorText = WelleViaTranslation.ErrDevConnectionLost();
                }
                else if (visaEx.ErrorCode == NiVisaException.ViErrorTimeOut)
                {
                    errorText = WelleViaTranslation.ErrDevConnectionTimeout();
                }
                else
                {
                    errorText = WelleViaTranslation.ErrDevConnection();
                }

                return new VisaExceptionWrapper(errorText, e.Message, e);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// This subclass is private, so callers see the result only as an Exception; it exists
        /// because BaseException's constructor is protected.
        /// </summary>
        private class VisaExceptionWrapper : BaseException
        {
            public VisaExceptionWrapper(string message, string details, Exception inner)
                : base(message, details, inner)
            {

            }
        }
    }
}
