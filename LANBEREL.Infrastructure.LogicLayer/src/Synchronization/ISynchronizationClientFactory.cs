/*
 * Factory that builds a synchronization client from a Prism logger and a self certificate.
 */
using Microsoft.Practices.Prism.Logging;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Infrastructure.LogicLayer.Synchronization
{
	public interface ISynchronizationClientFactory
	{
		ISynchronizationClient GetSyncClient(ILoggerFacade logger, X509Certificate2 selfCertificate);
	}
}
