/*
 * Maps each ECallStandard value to a display title and a short name, and defines the exceptions
 * thrown when a standard is unsupported. The name lookup never throws, which lets the exception
 * classes build their messages from it even for values that have no mapping. The title lookup
 * throws ECallStandardNotImplementedException for any value other than ECall or UNR114.
 */
using System;
using WelleVia.Translation;

namespace WelleVia.Remote.ECall
{
    public static class ECallStandardUtils
    {
        public static string GetTestProcedureName(ECallStandard standard)
        {
            switch (standard)
            {
                case ECallStandard.ECall: return WelleViaTranslation.TitleECallComplianceTool();
                case ECallStandard.UNR114: return WelleViaTranslation.TitleUnr144ComplianceTool();
                default: throw new ECallStandardNotImplementedException(standard);
            }
        }

        /// <summary>
        /// Unknown values fall back to the enum's ToString text; this must stay non-throwing
        /// because both exception message builders call it.
        /// </summary>
        public static string GetStandardName(ECallStandard standard)
        {
            switch (standard)
            {
                case ECallStandard.ECall: return "eCall";
                case ECallStandard.UNR114: return "UN R-144";
                default: return standard.ToString();
            }
        }
    }

    public class ECallStandardException : Exception
    {
        /// <summary>
        /// Protected, so this type is only ever created through a subclass with a prepared message.
        /// </summary>
        protected ECallStandardException(string message)
            : base(message)
        {
        }
    }

    public class ECallStandardNotImplementedException : ECallStandardException
    {
        /// <summary>
        /// With no description the message reads "eCall standard support is not implemented"; with
        /// description "Export" it becomes "Export: eCall standard support is not implemented".
        /// </summary>
        private static string GetExceptionMessage(ECallStandard standard, string failedActionDescription = null)
        {
            var standardName = ECallStandardUtils.GetStandardName(standard);

            if (failedActionDescription == null)
                return string.Format("{0} standard support is not implemented", standardName);

            return string.Format("{0}: {1} standard support is not implemented", failedActionDescription, standardName);
        }

        public ECallStandardNotImplementedException(ECallStandard standard)
            : base(GetExceptionMessage(standard))
        {
        }

        public ECallStandardNotImplementedException(ECallStandard standard, string failedActionDescription)
            : base(GetExceptionMessage(standard, failedActionDescription))
        {
        }
    }

    public class ECallStandardNotSupportedForFeature : ECallStandardException
    {
        /// <summary>
        /// For featureDesc "Report" and ECall this yields "Report: not supported by eCall
        /// standard".
        /// </summary>
        private static string GetExceptionMessage(ECallStandard standard, string featureDesc)
        {
            var standardName = ECallStandardUtils.GetStandardName(standard);
            return string.Format("{0}: not supported by {1} standard", featureDesc, standardName);
        }

        public ECallStandardNotSupportedForFeature(ECallStandard standard, string featureDesc)
            : base(GetExceptionMessage(standard, featureDesc))
        {
        }
    }
}
