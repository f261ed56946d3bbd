using System;

namespace WelleVia.Remote.Receiver
{
    /// <summary>
    /// Exception when receiver cold start fails
    /// </summary>
    public class ColdStartException : Exceptions.BaseException
    {
        /// <summary>
        /// Create exception
        /// </summary>
        /// <param name="message">Message that describes what is wrong</param>
        /// <param name="details">Details what was going on</param>
        /// <param name="inner">Inner exception if available</param>
        protected ColdStartException(string message, string details, Exception inner = null)
            : base(message, details, inner)
        {
        }

        /// <summary>
        /// Create cold start failure with external executable items
        /// </summary>
        /// <param name="description">Failure limitations that are already available to the outer level</param>
        /// <param name="inner">Inner exception</param>
        public static ColdStartException CreateFailedColdStartWithExecutableException(string description, Exception inner = null)
        {
            // Message and inner exception details are combined into the details text.
            return new ColdStartException(
                "Failed to cold start receiver using external executable",
                CreateDetailsString(description, CreateInnerExceptionInfo(inner)),
                inner);
        }

        /// <summary>
        /// Create cold start failure with external executable items
        /// </summary>
        /// <param name="inner">Inner exception</param>
        public static ColdStartException CreateFailedColdStartWithExecutableException(Exception inner = null)
        {
            // Same as the overload above, without a description.
            return CreateFailedColdStartWithExecutableException(null, inner);
        }
    }
}
