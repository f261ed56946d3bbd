/*
 * Reports errors read back from a device and keeps the formatted error text apart from the
 * combined exception message. The public constructor joins the error list under a translated
 * headline. ErrorsText returns a placeholder when no details exist, as with
 * CreateScenarioIsRunningError, which passes null details.
 */
using WelleVia.Translation;
using System;
using System.Collections.Generic;

namespace WelleVia.Exceptions
{
    public class DevSystErrException : BaseException
    {
        private readonly string errorsDetails;
        public string ErrorsText
        {
            get
            {
                if (!string.IsNullOrEmpty(errorsDetails))
                {
                    return errorsDetails;
                }
                return "<No error description>";
            }
        }
        protected DevSystErrException(string message, string errorsDetails, Exception inner = null)
            : base(message, errorsDetails, inner)
        {
            this.errorsDetails = errorsDetails;
        }

        public DevSystErrException(IList<string> errors, Exception inner = null)
            : this(WelleViaTranslation.GsgUnitErrScpiErrorsDetected(), FormatErrors(errors), inner)
        {
        }

        public static DevSystErrException CreateScenarioIsRunningError(Exception inner = null)
        {
            return new DevSystErrException(WelleViaTranslation.ErrCantPerformOperationWhileScenarioIsRunning(),
                null, inner);
        }

        private static string FormatErrors(IList<string> errors)
        {
            string info = string.Empty;
            for (int i = 0; i < errors.Count; i++)
            {
                // A newline goes only between items, so the errors "e1" and "e2" give "e1", a
                // newline, then "e2" with none at the end; an empty list gives an empty string,
                // which ErrorsText replaces with the placeholder.
                info += i > 0 ? Environment.NewLine + errors[i] : errors[i];
            }
            return info;
        }
    }
}
