using System;
using System.Collections.Generic;
using TalriTiaAppUtilities.Common;
using WelleVia.Exceptions;
using WelleVia.Remote.Device.Core;

namespace WelleVia.Remote.Utils
{
    /// <summary>
    /// Reads the unit's error queue (SYST:ERR?) until it reports code 0.
    /// </summary>
    public static class ErrorsChecker
    {
        private const string ErrorQuery = "SYST:ERR?";

        /// <summary>
        /// Throws DevSystErrException with every error the queue held. When the file driver given
        /// was canceled, the errors left by the broken-off transfer are expected: the queue is
        /// drained and nothing is thrown.
        /// </summary>
        public static void CheckSystErr(IDevice device, CancelableTask driver = null)
        {
            IList<string> errors = ReadErrors(device);

            if (errors.Count > 0 && (driver == null || driver.IsNotCanceled()))
                throw new DevSystErrException(errors);
        }

        /// <summary>
        /// Drains the error queue and drops what it held, whatever the driver's state.
        /// </summary>
        public static void ClearErrors(IDevice device, CancelableTask driver = null)
        {
            ReadErrors(device);
        }

        /// <summary>
        /// Each reply is "code,text", for example -113,"Undefined header"; a reply whose code can't
        /// be read is kept as an error and ends the reading.
        /// </summary>
        private static IList<string> ReadErrors(IDevice device)
        {
            var errors = new List<string>();

            while (true)
            {
                string reply = device.QueryString(ErrorQuery, false);
                string text = reply == null ? string.Empty : reply.Trim();
                int comma = text.IndexOf(',');
                int code;

                if (!int.TryParse(comma < 0 ? text : text.Substring(0, comma), out code))
                {
                    errors.Add(text);
                    break;
                }

                if (code == 0)
                    break;

                errors.Add(text);
            }

            return errors;
        }
    }
}
