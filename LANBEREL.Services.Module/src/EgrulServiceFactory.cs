/*
 * Builds a fresh EgrulService client on every call: attaches the given client certificate and
 * points the client over https at the host and port read from the inf:ContractorsServerHost and
 * inf:ContractorsServerPort settings, with EgrulServiceWebDir as the path.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.EgrulServiceProxy.EgrulServiceReference;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Services.LogicLayer;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Services.Module
{
    /// <summary>
    /// Создает клиента сервиса ЕГРЮЛ на сервере контрагентов, подписанного сертификатом клиента
    /// </summary>
    internal class EgrulServiceFactory : IEgrulServiceFactory
    {
        private const string EgrulServiceWebDir = "EgrulService.asmx";

        private readonly IApplicationSettingsService _settings;

        public EgrulServiceFactory(IApplicationSettingsService settings)
        {
            _settings = settings;
        }

        public EgrulService CreateEgrulService(X509Certificate2 clientCert)
        {
            // A null certificate is rejected before any client is created or any setting is read.
            if (clientCert == null)
                throw new ArgumentNullException("clientCert");

            var service = new EgrulService();
            service.ClientCertificates.Add(clientCert);
            // The settings are read on each call, not in the constructor, so a changed host or
            // port applies to the next client created.
            var serverName = _settings.GetSetting<String>("inf:ContractorsServerHost");
            var serverPort = _settings.GetSetting<String>("inf:ContractorsServerPort");
            service.Url = "https://{0}:{1}/{2}".SetParams(serverName, serverPort, EgrulServiceWebDir);
            return service;
        }
    }
}
