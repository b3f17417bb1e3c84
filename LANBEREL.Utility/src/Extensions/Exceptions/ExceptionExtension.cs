using System;
using System.Text;

namespace LANBEREL.Utility.Extensions.Exceptions
{
    /// <summary>
    /// Text of an exception for the log.
    /// </summary>
    public static class ExceptionExtension
    {
        /// <summary>
        /// Type and message of the exception and of each inner exception, one per line, followed by
        /// the stack trace of the outer one.
        /// </summary>
        public static string FullMessage(this Exception exception)
        {
            var builder = new StringBuilder();
            for (var current = exception; current != null; current = current.InnerException)
            {
                builder.AppendFormat("{0}: {1}", current.GetType().FullName, current.Message).AppendLine();
            }
            if (exception != null && exception.StackTrace != null)
            {
                builder.Append(exception.StackTrace);
            }
            return builder.ToString().TrimEnd();
        }
    }
}
