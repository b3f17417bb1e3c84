/*
 * Builds WCFSyncClient instances from application settings. Each call reads the sync server host
 * and port, binds the proxy factory to them, uses SignUni as the signing routine, and uses the
 * product version as the client version sent for the critical-version check.
 */
using System;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository;
using LANBEREL.Repository.Synchronization;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.LogicLayer.Synchronization
{
    public class WCFSynchronizationClientFactory : ISynchronizationClientFactory
    {
        #region Constructors
        public WCFSynchronizationClientFactory(IApplicationSettingsService settings, WcfFactory wcfFactory, IVariableResources varRes)
        {
            _settings = settings;
            _wcfFactory = wcfFactory;
            _varRes = varRes;
        }
        #endregion
        #region Implementation
        /// <summary>
        /// Settings are read on every call, so a changed host or port applies to the next client
        /// created. The lambda captures the values read here. new Version throws if ProductVersion
        /// is not a valid version string, for example "1.2.3" parses but "1.x" does not.
        /// </summary>
        public ISynchronizationClient GetSyncClient(ILoggerFacade logger, System.Security.Cryptography.X509Certificates.X509Certificate2 selfCertificate)
        {
            string host = _settings.GetSetting<string>("inf:SyncServerHost");
            int port = _settings.GetSetting<int>("inf:SyncServerPort");
            return new WCFSyncClient(() => _wcfFactory.CreateInfrastructureSyncServiceProxy(host, port), TORDALOR.Crypto.Helper.SignUni, logger, new Version(_varRes.ProductVersion));
        }
        #endregion
        #region Fields
        private readonly IApplicationSettingsService _settings;
        private readonly IWcfFactory _wcfFactory;
        private readonly IVariableResources _varRes;

        #endregion
    }
}
