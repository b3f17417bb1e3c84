/*
 * Generic extension that forwards to Exceptions.ExceptionExtension.FullMessage, so FullMessage can
 * be called on any exception type from this namespace.
 */
using System;

namespace LANBEREL.Utility.Extensions
{
    public static class ExceptionExtension
    {
        /// <summary>
        /// See <see cref="Exceptions.ExceptionExtension.FullMessage"/>.
        /// </summary>
        public static string FullMessage<TException>(this TException exception) where TException : Exception
        {
            return Exceptions.ExceptionExtension.FullMessage(exception);
        }
    }
}
