/*
 * Disposable sync client that yields an authenticated client for a given X509 certificate.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Infrastructure.LogicLayer.Synchronization
{
	public interface ISynchronizationClient : IDisposable
	{
		IAuthenticatedSyncClient Authenticate(X509Certificate2 certificate);
	}
}
