/*
 * Defines the repository layer's exception type, whose constructors pass a message, an inner
 * exception or serialization data straight to Exception.
 */
using System;

namespace TORDALOR.Tax.Repository
{
    [Serializable]
    public class RepositoryException : Exception
    {
        public RepositoryException() { }

        public RepositoryException(string msg) : base(msg) { }

        public RepositoryException(string msg, Exception inner) : base(msg, inner) { }

        public RepositoryException(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext sc) : base(si, sc) { }
    }
}
