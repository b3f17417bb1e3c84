/*
 * Turns exceptions into log text. FormatForLog writes one "[TypeName] Message" line for the
 * exception and one for each exception in its InnerException chain, outermost first, then appends
 * a header and the stack trace. The ToString overload takes a caller-supplied provider and hands
 * the work to LogFormatter.ToString, whose default formatter in turn calls FormatForLog for
 * exceptions.
 */
using System;
using System.ServiceModel;
using System.Text;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Log.Log4Net.FormatProviders;
using LANBEREL.Utility.Log4net.Primitives;

namespace LANBEREL.Utility.Log.Log4Net.Extensions
{
    public static class ExceptionLogExtensions
    {
        public static string FormatForLog(this Exception ex)
        {
            var sb = new StringBuilder();
            sb.AppendFormat("[{0}] {1}", ex.GetType().Name, ex.Message);
            sb.AppendLine();
            for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
            {
                sb.AppendFormat("[{0}] {1}", inner.GetType().Name, inner.Message);
                sb.AppendLine();
            }

            // FaultException and its subclasses never get a stack trace section. For other
            // exceptions, a null StackTrace, as on an exception that was never thrown, skips the
            // header as well.
            if (!(ex is FaultException))
            {
                string stackString = ex.StackTrace;
                if (stackString != null)
                {
                    sb.AppendLine(Messages.ExStackHeader);
                    sb.Append(stackString);
                }
            }
            return sb.ToString();
        }

        public static string ToString(this Exception ex, IFormatProvider provider)
        {
            return LogFormatter.ToString(ex, provider);
        }
    }
}
