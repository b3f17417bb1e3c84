/*
 * Builds the client used to synchronize tax data with a remote sync server. The constructor stores
 * shared data-access, statistics, settings and resource services, and each GetSyncClient call
 * passes them, with the caller's logger and certificate, into a new WCFSyncClient. The server
 * address comes from application settings and the product version from variable resources, while
 * the crypto helper's SignUni method is handed over as a delegate.
 */
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using TORDALOR.Crypto;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.TaxSyncServiceProxy.TaxSyncService;
using System;
using System.ServiceModel;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Utility.Extensions;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Tax.LogicLayer.Synchronization
{
    /// <summary>
    /// The factory keeps no per-client state, so every GetSyncClient call builds a client that is
    /// independent of earlier ones.
    /// </summary>
    public class WCFSynchronizationClientFactory: ISynchronizationClientFactory
    {
        #region Члены

        private ITaxUoWService _uowService;
        private ITaxDalFacade _dalFacade;
        private ITaxReportingStatisticRepository _reportingStatistic;
        private IApplicationSettingsService _settings;
        /// <summary>
        /// Supplies ProductVersion, which GetSyncClient parses with new Version; a string that is
        /// not a dotted version makes that call throw.
        /// </summary>
        private IVariableResources _varRes;
        /// <summary>
        /// The proxy is created only when the client invokes the delegate, not while GetSyncClient
        /// runs.
        /// </summary>
        private IWcfFactory _wcfFactory;

        #endregion

        #region Конструкторы

        /// <summary>
        /// Arguments are stored as given and nothing is called here, so settings are first read in
        /// GetSyncClient.
        /// </summary>
        public WCFSynchronizationClientFactory(ITaxUoWService uowService, ITaxDalFacade dalFacade,
            ITaxReportingStatisticRepository reportingStatistic, IApplicationSettingsService settings,
            IVariableResources varRes, IWcfFactory wcfFactory)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _reportingStatistic = reportingStatistic;
            _settings = settings;
            _varRes = varRes;
            _wcfFactory = wcfFactory;
        }

        #endregion

        /// <summary>
        /// Host and port are read on each call, so a new client picks up changed server settings;
        /// the clients already built keep their old values.
        /// </summary>
        public ISynchronizationClient GetSyncClient(ILoggerFacade logger, X509Certificate2 selfCertificate)
        {
            string host = _settings.GetSetting<string>("inf:SyncServerHost");
            int port = _settings.GetSetting<int>("inf:SyncServerPort");

            // A factory delegate is passed instead of a proxy, so the client can create a fresh
            // channel when it needs one.
            return new WCFSyncClient(
                () => _wcfFactory.CreateTaxSyncServiceProxy(host, port),
                TORDALOR.Crypto.Helper.SignUni,
                logger,
                selfCertificate,
                _dalFacade,
                _uowService,
                _reportingStatistic,
                new Version(_varRes.ProductVersion));
        }


    }
}
