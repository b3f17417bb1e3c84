/*
 * Internal exception type whose message is given directly or built with string.Format.
 */
using System;

namespace LANBEREL.Utility
{
    class CryptoServiceException : Exception
    {
        public CryptoServiceException()
        {
        }

        public CryptoServiceException(string message) : base(message)
        {
        }

        /// <summary>
        /// string.Format throws FormatException here if the format names an index beyond args.
        /// </summary>
        public CryptoServiceException(string format, params object[] args) : base(string.Format(format, args))
        {
        }
    }
}
