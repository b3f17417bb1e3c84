/*
 * An ApplicationException subtype with no fields of its own. It only forwards an optional message
 * and inner exception to its base.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace LANBEREL.Pribevio.Repository.Exceptions
{
    /// <summary>
    /// The Serializable attribute works together with the private SerializationInfo constructor so
    /// the exception can be serialized. The class is sealed, so that constructor does not need to
    /// be protected.
    /// </summary>
    [Serializable()]
    public sealed class CheckSignatureException: ApplicationException
    {
        // Constructors
        public CheckSignatureException() { }

        public CheckSignatureException(string message) : base(message) { }

        public CheckSignatureException(string message, Exception innerException) : base(message, innerException) { }

            // Special constructor, called automatically by deserialization
        [SecurityPermission(SecurityAction.LinkDemand,
            Flags=SecurityPermissionFlag.SerializationFormatter)]
        private CheckSignatureException(SerializationInfo info, StreamingContext context) : base(info, context) { }

    }
}
