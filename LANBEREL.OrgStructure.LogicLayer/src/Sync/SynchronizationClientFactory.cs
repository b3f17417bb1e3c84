/*
 * Builds the WCF synchronization client for the org structure from application settings and
 * injected services. GetSyncClient reads the server host and port each time it is called and
 * captures them in a lambda, so every call of that accessor asks the WCF factory for a proxy to
 * the same address instead of one proxy being created up front. The client also receives the
 * signing helper, the caller's certificate, the product version and the data-access services it
 * needs to map and look up entities.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.OrgStructure.DAL;
using LANBEREL.OrgStructure.DAL.Builders;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.UoW;
using LANBEREL.OrgStructureSyncServiceProxy.OrgStructureWcfSyncService;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL;
using LANBEREL.Repository.Synchronization;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.OrgStructure.LogicLayer.Sync
{
    public class SynchronizationClientFactory : ISynchronizationClientFactory
    {
        private readonly IOrgStructureUoWService _uowService;
        private readonly IOrgStructureDalFacade _dalFacade;
        private readonly IApplicationSettingsService _settings;
        private readonly IVariableResources _varRes;
        private readonly IWcfFactory _wcfFactory;
        private readonly ILoggerFacade _logger;
        private readonly IWorkerPartBuilder _workerPartBuilder;

        /// <summary>
        /// Stores the dependencies as given, with no null checks; they are used only when
        /// GetSyncClient runs.
        /// </summary>
        public SynchronizationClientFactory(IOrgStructureUoWService uowService, 
            IOrgStructureDalFacade dalFacade, 
            IApplicationSettingsService settings, 
            IVariableResources varRes, 
            IWcfFactory wcfFactory, 
            ILoggerFacade logger,
            IWorkerPartBuilder workerPartBuilder)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _settings = settings;
            _varRes = varRes;
            _wcfFactory = wcfFactory;
            _logger = logger;
            _workerPartBuilder = workerPartBuilder;
        }

        public ISynchronizationClient GetSyncClient(X509Certificate2 selfCertificate)
        {
            String host = _settings.GetSetting<String>("inf:SyncServerHost");
            Int32 port = _settings.GetSetting<Int32>("inf:SyncServerPort");
            var proxyAccessor = new Func<IWCFProxyHelper<OrgStructureWcfSyncServiceClient, IOrgStructureWcfSyncService>>(() => _wcfFactory.CreateOrgStructureSyncServiceProxy(host, port));
            // The Version constructor throws if the product version string is not in
            // major.minor[.build[.revision]] form.
            var wcfClient = new WCFSyncClient(
                proxyAccessor, 
                TORDALOR.Crypto.Helper.SignUni, 
                _logger, 
                selfCertificate, 
                new Version(_varRes.ProductVersion),
                _workerPartBuilder,
                _dalFacade,
                _uowService);

            return wcfClient;
        }
    }
}
