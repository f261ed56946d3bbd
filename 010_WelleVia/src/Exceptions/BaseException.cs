/*
 * Exception base that builds its Message from a headline plus optional details: the message line,
 * then a blank line and the details if they are non-empty. Subclasses use the protected helpers to
 * build the details text. For example, CreateDetailsString("a", null, "b") gives "a" and "b" on
 * separate lines and skips the null.
 */
using System;
using System.Text;

namespace WelleVia.Exceptions
{
    public class BaseException : Exception
    {
        protected BaseException(string message, string details, Exception inner = null)
            : base(CombineMessageAndDetails(message, details), inner)
        {
        }

        private static string CombineMessageAndDetails(string message, string details)
        {
            var sb = new StringBuilder();
            sb.AppendLine(message);
            if (!string.IsNullOrEmpty(details))
            {
                sb.AppendLine();
                sb.AppendLine(details);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns null when there is no inner exception, and CreateDetailsString then skips that
        /// null entry.
        /// </summary>
        protected static string CreateInnerExceptionInfo(Exception exception)
        {
            if (exception != null)
            {
                string infoTitle = "Inner error";
                return string.Format("{0}: {1}", infoTitle, exception.Message);
            }
            return null;
        }

        protected static string CreateDetailsString(params string[] details)
        {
            var sb = new StringBuilder();
            foreach (var detail in details)
            {
                if (!string.IsNullOrEmpty(detail))
                {
                    sb.AppendLine(detail);
                }
            }
            return sb.ToString();
        }
    }
}
