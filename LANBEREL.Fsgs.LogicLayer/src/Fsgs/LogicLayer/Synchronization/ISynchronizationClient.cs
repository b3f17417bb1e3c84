/*
 * Disposable client whose Authenticate takes an X509Certificate2 and returns an
 * IAuthenticatedSyncClient session.
 */
using System;

namespace LANBEREL.Fsgs.LogicLayer.Synchronization
{
    public interface ISynchronizationClient : IDisposable
    {
        IAuthenticatedSyncClient Authenticate(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate);
    }
}
