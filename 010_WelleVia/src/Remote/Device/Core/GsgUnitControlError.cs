/*
 * Creates control errors whose message joins a fixed prefix and a caller description, with
 * resource and inner exception added to the details.
 */
using System;

namespace WelleVia.Remote.Device.Core
{
    public class GsgUnitControlError : GsgUnitException
    {
        protected GsgUnitControlError(string message, string details, string visaAddress, Exception inner = null) : base(message, details, visaAddress, inner)
        {
        }


        public static GsgUnitControlError CreateControlError(string description, string resource = null, Exception inner = null)
        {
            string message = 'U' + "nit control error";
            // For example, the description "timeout" gives the message "Unit control error:
            // timeout".
            return new GsgUnitControlError(message + ": " + description, CreateDetailsString(CreateResourceInfo(resource), CreateInnerExceptionInfo(inner)), resource, inner);
        }
    }
}
