/*
 * Builds the mail client for a connection, but first refuses a fund server whose certificate
 * thumbprint appears in a configured list of illegal transport servers. The factory keeps the
 * services it was constructed with and passes them all, unchanged, to each WCFMail it creates.
 * Every client made by one factory therefore shares the same settings, status updater, data
 * access, unit-of-work, statistics, WCF, logging and crypt-info instances. When the check throws
 * InvalidOperationException with the localized message, no client is created.
 */
using System;
using TORDALOR.Crypto;
using LANBEREL.Pfr.DAL;
using PfrDAL = LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Crypto;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Resources.Common;
using Microsoft.Practices.Prism.Logging;
using _InterfaceProperties = global::LANBEREL.Infrastructure.Interface.Properties;

namespace LANBEREL.Pfr.LogicLayer.Mail
{
    public sealed class MailClientFactory : IMailClientFactory
    {
        /// <summary>
        /// Used twice per CreateMailClient call: once to read the thumbprint setting and again as a
        /// dependency handed to the new client.
        /// </summary>
        private readonly IPfrSettingsService _setingsService;
        private readonly IStatusUpdater _statusUpdater;
        private readonly PfrDAL.IPfrDalFacade _dalFacade;
        private readonly PfrDAL.IPfrUoWService _uowService;
        private readonly IPfrReportingStatisticRepository _reportingStatistic;
        private readonly IWcfFactory _wcfFactory;
        private readonly ILoggerFacade _logger;
        private readonly ICryptInfoFactory _cryptInfoFactory;

        /// <summary>
        /// Only stores the dependencies; no argument is checked here, so a null one shows up only
        /// when CreateMailClient or the created client uses it.
        /// </summary>
        public MailClientFactory(IPfrSettingsService settingsService, IStatusUpdater statusUpdater, PfrDAL.IPfrDalFacade dalFacade,
                                 PfrDAL.IPfrUoWService uowService, IPfrReportingStatisticRepository reportingStatistic, IWcfFactory wcfFactory,
                                 ILoggerFacade logger, ICryptInfoFactory cryptInfoFactory)
        {
            _setingsService = settingsService;
            _statusUpdater = statusUpdater;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _reportingStatistic = reportingStatistic;
            _wcfFactory = wcfFactory;
            _logger = logger;
            _cryptInfoFactory = cryptInfoFactory;
        }

        public IMailClient CreateMailClient(IConnection con)
        {
            // A null, empty or all-space setting normalizes to an empty thumbprint, and the check
            // then returns without comparing, so any server passes.
            var pfrCertificateThumbprint = _setingsService.GetSetting<string>("pfr:PfrCertificateThumbprint");
            // The illegal-server list is a single semicolon-separated setting; an empty setting
            // yields one empty entry.
            string[] illegalTransportServers = global::TORDALOR.Crypto.Properties.Settings.Default.IllegalTransportServers.Split(';');
            // The thumbprint check runs before any client is built, so a disallowed server fails
            // here and no connection is opened.
            CryptoValidationHelper.ClientCreatingCheck(pfrCertificateThumbprint, illegalTransportServers, Text.CanNotExchangedWithIllegalServer);
            // Every connection gets a WCFMail client whatever its crypt mode; the last argument is
            // always true.
            return new WCFMail(con, _setingsService, _statusUpdater, _dalFacade, _uowService, _reportingStatistic, _wcfFactory, _logger, _cryptInfoFactory, true);
        }
    }
}
