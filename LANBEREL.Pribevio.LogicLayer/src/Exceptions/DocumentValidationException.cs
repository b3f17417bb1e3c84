/*
 * Bundles several exceptions into one. The first collected exception becomes InnerException, and
 * both Message and ToString return the base message followed by every collected message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Pribevio.LogicLayer.Exceptions
{
    public class DocumentValidationException : Exception
    {
        private IEnumerable<Exception> _exceptions;

        /// <summary>
        /// exceptions must not be null, because FirstOrDefault runs on it in the base call. An
        /// empty sequence leaves InnerException null and the message unchanged.
        /// </summary>
        public DocumentValidationException(
            string message,
            IEnumerable<Exception> exceptions)
            : base(message, exceptions.FirstOrDefault())
        {
            _exceptions = exceptions;
        }

        public IEnumerable<Exception> ExceptionsCollection
        {
            get { return _exceptions; }
        }

        /// <summary>
        /// бросаем изменчивое сообщения
        /// </summary>
        public override string Message
        {
            get
            {
                // ToString reads base.Message rather than this property, which avoids endless
                // recursion through this override.
                return ToString();
            }
        }

        public override string ToString()
        {
            string result = base.Message;
            foreach (var exception in _exceptions)
            {
                // For example, base message "A" with collected messages "x" and "y" gives "A \n x
                // \n y".
                result = string.Format("{0} \n {1}", result, exception.Message);
            }
            return result;
        }
    }
}
