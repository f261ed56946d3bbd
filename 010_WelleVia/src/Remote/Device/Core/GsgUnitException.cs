/*
 * Base for the unit errors: it keeps the VISA address and provides helpers that turn a resource or
 * IDN into a labelled detail line, or null when empty.
 */
using System;
using WelleVia.Exceptions;

namespace WelleVia.Remote.Device.Core
{
    public class GsgUnitException : BaseException
    {
        private string visaAddress = string.Empty;


        protected GsgUnitException(string message, string details, string visaAddress, Exception inner = null) : base(message, details, inner)
        {
            this.visaAddress = visaAddress;
        }


        /// <summary>
        /// Gives null for a null or empty resource so that the part can be left out; otherwise, for
        /// example, "Resource: X".
        /// </summary>
        protected static string CreateResourceInfo(string resource)
        {
            if (!string.IsNullOrEmpty(resource))
            {
                string name = 'R' + "esource";
                return $"{name}: {resource}";
            }
            return null;
        }

        protected static string CreateIdnInfo(string idn)
        {
            if (!string.IsNullOrEmpty(idn))
                return $"{"IDN"}: {idn}";
            return null;
        }
    }
}
