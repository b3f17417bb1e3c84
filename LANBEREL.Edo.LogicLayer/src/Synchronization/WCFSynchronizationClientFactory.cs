/*
 * Each call reads the sync server host and port from application settings, so a changed setting
 * takes effect on the next client built. The services stored by the constructor are passed
 * unchanged to every client, so all clients from one factory share the same data access,
 * unit-of-work, statistics and contractor-part builder instances. The client receives lambdas for
 * turning bytes into a certificate and for picking a certificate, and it runs them itself when it
 * needs to.
 */
using LANBEREL.Infrastructure.DAL.Services;
using TORDALOR.Crypto;
using LANBEREL.Utility.Crypto.Extensions;
using System;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Edo.LogicLayer.Synchronization
{
    /// <summary>
    /// Builds the server client with signing, certificate loading and progress messages for the
    /// sync connection.
    /// </summary>
    public class WCFSynchronizationClientFactory : ISynchronizationClientFactory
    {
        private DAL.IEdoUoWService _uowService;
        private DAL.IEdoDalFacade _dalFacade;

        private ReportingStatistic.IEdoReportingStatisticRepository _reportingStatistic;

        private IApplicationSettingsService _settings;

        private LANBEREL.Repository.IVariableResources _varRes;

        private IWcfFactory _wcfFactory;

        /// <summary>
        /// This is the only protected field, so derived factories can read the contractor-part
        /// builder.
        /// </summary>
        protected readonly DAL.IContractorPartBuilder _partBuilder;

        public WCFSynchronizationClientFactory(DAL.IEdoUoWService uowService, DAL.IEdoDalFacade dalFacade, ReportingStatistic.IEdoReportingStatisticRepository reportingStatistic,
            IApplicationSettingsService settings, LANBEREL.Repository.IVariableResources varRes, IWcfFactory wcfFactory, DAL.IContractorPartBuilder partBuilder)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _reportingStatistic = reportingStatistic;
            _settings = settings;
            _varRes = varRes;
            _wcfFactory = wcfFactory;
            _partBuilder = partBuilder;
        }

        /// <summary>
        /// The logger, selfCertificate and progressReport belong to this call only. A null
        /// progressReport would fail only when the proxy delegate runs, not when the client is
        /// built.
        /// </summary>
        public ISynchronizationClient GetSyncClient(Microsoft.Practices.Prism.Logging.ILoggerFacade logger, X509Certificate2 selfCertificate, IProgressReport progressReport)
        {
            var host = _settings.GetSetting<string>("inf:SyncServerHost");
            var port = _settings.GetSetting<Int32>("inf:SyncServerPort");

            // Throws if ProductVersion is not a valid version string.
            var appVersion = new Version(_varRes.ProductVersion);
                
            // The proxy is created through a factory delegate, so the progress message is reported
            // each time a connection is opened, not when the client is built.
            return new WCFSyncClient(
                () =>
                {
                    // The host and port are captured when the client is built, so this message
                    // shows the values read for this client even if the settings change later.
                    progressReport.ReportProgress(String.Format("Подключение к серверу синхронизации {0}:{1}...", host, port));
                    return _wcfFactory.CreateEdoSyncServiceProxy(host, port);
                }, Helper.SignUni, logger, 
                _dalFacade, 
                _uowService, 
                selfCertificate, _reportingStatistic,
                bytes => new X509Certificate2(bytes), 
                t => t.FindAnyCertificate(), 
                appVersion,
                _partBuilder);
        }
    }
}
