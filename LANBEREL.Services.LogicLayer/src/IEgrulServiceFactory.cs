/*
 * Creates an EgrulService from a given client certificate, leaving the construction details to the
 * implementing class.
 */
using LANBEREL.EgrulServiceProxy.EgrulServiceReference;
using LANBEREL.Services.LogicLayer.EGRUL;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Services.LogicLayer {
    public interface IEgrulServiceFactory {
        EgrulService CreateEgrulService(X509Certificate2 clientCert);
    }
}
