/*
 * Exception that carries only a message, passed to the base Exception.
 */
using System;

namespace LANBEREL.Repository.Synchronization
{
    public class SyncCriticalVersionException : Exception
    {
        public SyncCriticalVersionException(string message)
            : base(message)
        {
        }
    }
}
