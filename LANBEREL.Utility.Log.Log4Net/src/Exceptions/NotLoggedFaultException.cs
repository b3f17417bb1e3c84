/*
 * A FaultException subtype with a parameterless constructor and a reason-only constructor, and no
 * members of its own.
 */
using System;
using System.ServiceModel;

namespace LANBEREL.Utility.Log.Log4Net.Exceptions
{
    [Serializable]
    public class NotLoggedFaultException : FaultException
    {
        public NotLoggedFaultException()
        {}

        public NotLoggedFaultException(string reason)
            : base(reason)
        {}
    }
}
