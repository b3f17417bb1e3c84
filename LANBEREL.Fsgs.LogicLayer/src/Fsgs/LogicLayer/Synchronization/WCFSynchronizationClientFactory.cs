/*
 * Builds synchronization clients that talk to the server over WCF. Each call reads the server host
 * and port from application settings, so a changed setting applies to the next client. The client
 * receives a proxy-creating delegate together with signing, logging, certificate, data-access and
 * statistics dependencies.
 */
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Crypto;
using TORDALOR.Utility.Misc;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.FsgsSyncServiceProxy;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository;
using System;
using IFsgsSyncWCFService = LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.IFsgsSyncWCFService;

namespace LANBEREL.Fsgs.LogicLayer.Synchronization
{
    /// <summary>
    /// Фабрика WCF клиента синхронизации
    /// </summary>
    public class WCFSynchronizationClientFactory : ISynchronizationClientFactory
    {
        IFsgsUoWService _uowService;
        IFsgsDalFacade _dalFacade;
        IFsgsReportingStatisticRepository _reportingStatistic;
        IApplicationSettingsService _settings;
        IVariableResources _varRes;
        IWcfFactory _wcfFactory;

        public WCFSynchronizationClientFactory(IFsgsUoWService uowService, IFsgsDalFacade dalFacade, IFsgsReportingStatisticRepository reportingStatistic, IApplicationSettingsService settings, IVariableResources varRes, IWcfFactory wcfFactory)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _reportingStatistic = reportingStatistic;
            _settings = settings;
            _varRes = varRes;
            _wcfFactory = wcfFactory;
        }

        #region ISynchronizationClientFactory Members

        /// <summary>
        /// The caller's certificate is passed through to the client unchanged.
        /// </summary>
        public ISynchronizationClient GetSyncClient(ILoggerFacade logger, X509Certificate2 selfCertificate)
        {
            string host = _settings.GetSetting<string>("inf:SyncServerHost");
            int port = _settings.GetSetting<int>("inf:SyncServerPort");
            // The lambda captures host and port, and each time the client invokes it, a new
            // service proxy is created for them. The product version string is parsed by the
            // Version constructor, which throws if the string is not a valid version.
            return new WCFSyncClient(() => _wcfFactory.CreateFsgsSyncServiceProxy(host, port), Helper.SignUni, logger,
                                     selfCertificate,
                                     _uowService, _dalFacade, _reportingStatistic, new Version(_varRes.ProductVersion));
        }

        #endregion
    }
}
