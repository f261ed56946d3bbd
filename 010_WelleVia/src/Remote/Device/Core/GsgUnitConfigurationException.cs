/*
 * Creates configuration errors for an unrecognised device identity or a missing installed option.
 * Both go through a private constructor that takes an optional resource and inner exception, and
 * both combine helper-built detail parts.
 */
using WelleVia.Translation;
using System;

namespace WelleVia.Remote.Device.Core
{
    public class GsgUnitConfigurationException : GsgUnitException
    {
        private GsgUnitConfigurationException(string message, string details, string resource = null, Exception inner = null) : base(message, details, resource, inner)
        {
        }


        /// <summary>
        /// The details combine the IDN text and the resource, each left out by its helper when
        /// empty.
        /// </summary>
        public static GsgUnitConfigurationException CreateUnknownIdnError(string idn, string resource, Exception inner = null)
        {
            return new GsgUnitConfigurationException(
                WelleViaTranslation.GsgUnitErrUnknownDevice(),
                CreateDetailsString(CreateIdnInfo(idn),
                    CreateResourceInfo(resource)), resource, inner);
        }

        public static GsgUnitConfigurationException CreateOptionNotInstalledError(string resource, string option, string optionDescription, Exception inner = null)
        {
            // The description is bracketed only when present, so option "X" with description "Y"
            // reads "Option X (Y) is required, but it is not installed on the unit".
            string desc = (!string.IsNullOrEmpty(optionDescription)) ? " (" + optionDescription + ")" : "";
            string message = $"Option {option}{desc} is required, but it is not installed on the unit";
            return new GsgUnitConfigurationException(message,
                CreateDetailsString(CreateResourceInfo(resource),
                CreateInnerExceptionInfo(inner)), resource, inner);
        }
    }
}
