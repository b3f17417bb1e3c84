/*
 * Builds a WCF sync client for the PFR sync server. Each GetSyncClient call reads the host and
 * port from application settings. It then hands WCFSyncClient a delegate that creates the service
 * proxy, together with the unit-of-work service, the DAL facade, the reporting statistics
 * repository, the caller's certificate, the logger and the product version.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.PfrSyncServiceProxy.PfrSyncService;
using LANBEREL.Repository;
using LANBEREL.Infrastructure.Interface.Utility;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Pfr.LogicLayer.Synchronization
{
    public class WCFSynchronizationClientFactory : ISynchronizationClientFactory
    {
        private IPfrUoWService _uowService;
        private IPfrDalFacade _dalFacade;
        private IPfrReportingStatisticRepository _reportingStatistic;
        private IApplicationSettingsService _settings;
        private IVariableResources _varRes;
        private IWcfFactory _wcfFactory;

        public WCFSynchronizationClientFactory(IPfrUoWService uowService, IPfrDalFacade dalFacade, IPfrReportingStatisticRepository reportingStatistic, IApplicationSettingsService settings, IVariableResources varRes, IWcfFactory wcfFactory)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _reportingStatistic = reportingStatistic;
            _settings = settings;
            _varRes = varRes;
            _wcfFactory = wcfFactory;
        }

        #region Реализация ISynchronizationClientFactory


        /// <summary>
        /// Host and port are read on every call here, not in the constructor.
        /// </summary>
        public ISynchronizationClient GetSyncClient(ILoggerFacade logger, X509Certificate2 selfCertificate)
        {
            string host = _settings.GetSetting<string>("inf:SyncServerHost");
            int port = _settings.GetSetting<int>("inf:SyncServerPort");

            // The proxy is not created here; the lambda captures host and port, and each call of
            // it runs CreatePfrSyncServiceProxy again.
            Func<IWCFProxyHelper<PfrSyncWCFServiceClient, IPfrSyncWCFService>> clientFunc =
                () => _wcfFactory.CreatePfrSyncServiceProxy(host, port);

            // new Version parses the product version string and throws if that string is not a
            // valid version.
            return new WCFSyncClient(clientFunc, Helper.SignUni, logger, _uowService, _dalFacade, selfCertificate,
                                     _reportingStatistic, new Version(_varRes.ProductVersion));
        }

        #endregion
    }
}
