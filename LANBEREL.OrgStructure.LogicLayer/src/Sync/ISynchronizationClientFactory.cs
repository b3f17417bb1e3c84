/*
 * Declares a two-step connection. First get a disposable client for your own certificate, then
 * authenticate with a certificate to obtain the authenticated sync client.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.OrgStructure.LogicLayer.Sync
{
	public interface ISynchronizationClientFactory
	{
		ISynchronizationClient GetSyncClient(X509Certificate2 selfCertificate);
	}

	public interface ISynchronizationClient : IDisposable
	{
		IAuthenticatedSyncClient Authenticate(X509Certificate2 certificate);
	}
}
