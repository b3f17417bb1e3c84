/*
 * Declares an exception type that adds nothing to Exception, offering the usual empty, message,
 * and message-with-cause constructors.
 */
using System;

namespace LANBEREL.Pfr.FormInfrastructure.Parsing
{
    public class DocumentValidatorException : Exception
    {
        public DocumentValidatorException()
        {
        }

        public DocumentValidatorException(string msg) : base(msg)
        {
        }

        /// <summary>
        /// The inner exception is kept as InnerException, so the original failure stays reachable.
        /// </summary>
        public DocumentValidatorException(string msg, Exception inner) : base(msg, inner)
        {
        }
    }
}
