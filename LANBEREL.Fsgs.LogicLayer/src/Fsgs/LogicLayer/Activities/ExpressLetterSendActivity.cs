/*
 * Sends a letter exchange through the shared express send pipeline. It can be built in two ways:
 * from a document plus a letter theme, in which case each run reloads the document and creates a
 * new letter exchange, or from an existing exchange, which is handed back unchanged. All checks,
 * saving and mailing come from the base class.
 */
using System;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.Entities.Exchange;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Fsgs.LogicLayer.Entities;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    public sealed class ExpressLetterSendActivity : AbstractExpressSendActivity
    {
        /// <summary>
        /// Replaced by the reloaded copy each time CreateExchange builds a new exchange.
        /// </summary>
        IDocument _document;
        /// <summary>
        /// Set only by the exchange-based constructor; when it is non-null, CreateExchange skips
        /// the reload and creation entirely.
        /// </summary>
        IDocumentExchange _exchange;
        /// <summary>
        /// Set only by the document-based constructor; it remains null when the activity is built
        /// from an exchange.
        /// </summary>
        readonly string _letterTheme;
        
        public ExpressLetterSendActivity(
            IDocument document,
            string letterTheme,
            IConnection connection,
            IExchangeCreationManager creationManager,
            LANBEREL.Fsgs.DAL.Facade.IFsgsDalFacade dalFacade,
            IFsgsUoWService uowService,
            IPackageService packageService,
            IMimeBuildService mimeBuildService,
            IClientsRepository clientsRepository,
            IExchangeStatusService statusService,
            IFsgsSettingsService settingsService,
            IMailExchangeLockRepository mailLockService,
            IRegisterSessionService registerSessionService,
            ILoggerFacade logger,
            IFsgsReportingStatisticRepository reportingStatistic,
            Func<Func<bool>, IActivity> getSyncActivity, 
            IActivity certicateUpdateActivity,
            ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate,
            IActivity updateConnectionActivity,
            IActivity checkExistPaidPackagesActivity,
            IActivity checkBlockedDepartmentActivity,
            IUserHistoryService userHistoryService)
            : base(connection, 
                    creationManager, 
                    dalFacade, 
                    uowService, 
                    packageService, 
                    mimeBuildService, 
                    clientsRepository, 
                    statusService, 
                    settingsService, 
                    mailLockService, 
                    registerSessionService, 
                    logger, 
                    reportingStatistic,
                    getSyncActivity, 
                    certicateUpdateActivity,
                    checkNeedRereleaseCertificate,
                    updateConnectionActivity, 
                    checkExistPaidPackagesActivity,
                    checkBlockedDepartmentActivity,
                    userHistoryService)
        {
            // The exchange field stays null, so CreateExchange takes the create path.
            _document = document;
            _letterTheme = letterTheme;
        }

        public ExpressLetterSendActivity(
            IDocumentExchange exchange,
            IConnection connection,
            IExchangeCreationManager creationManager,
            LANBEREL.Fsgs.DAL.Facade.IFsgsDalFacade dalFacade,
            IFsgsUoWService uowService,
            IPackageService packageService,
            IMimeBuildService mimeBuildService,
            IClientsRepository clientsRepository,
            IExchangeStatusService statusService,
            IFsgsSettingsService settingsService,
            IMailExchangeLockRepository mailLockService,
            IRegisterSessionService registerSessionService,
            ILoggerFacade logger,
            IFsgsReportingStatisticRepository reportingStatistic,
            Func<Func<bool>, IActivity> getSyncActivity,
            IActivity certicateUpdateActivity,
            ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate,
            IActivity updateConnectionActivity,
            IActivity checkExistPaidPackagesActivity,
            IActivity checkBlockedDepartmentActivity,
            IUserHistoryService userHistoryService)
            : base(connection,
                    creationManager,
                    dalFacade,
                    uowService,
                    packageService,
                    mimeBuildService,
                    clientsRepository,
                    statusService,
                    settingsService,
                    mailLockService,
                    registerSessionService,
                    logger,
                    reportingStatistic,
                    getSyncActivity,
                    certicateUpdateActivity,
                    checkNeedRereleaseCertificate,
                    updateConnectionActivity,
                    checkExistPaidPackagesActivity,
                    checkBlockedDepartmentActivity,
                    userHistoryService)
        {
            // The document and theme stay null here, and CreateExchange never reads them because
            // the exchange is returned first.
            _exchange = exchange;
        }

        protected override IDocumentExchange CreateExchange()
        {
            // The existing exchange is returned as is, and the base run then packs it, builds its
            // MIME and saves it again.
            if (_exchange != null)
            {
                return _exchange;
            }

            // Content and attachments are loaded together, since both streams are needed for
            // packing.
            var include = _dalFacade.Includes.DocumentIncludesSet.LoadContent.With(_dalFacade.Includes.DocumentIncludesSet.LoadAttachments);
            // The reloaded instance replaces the field so later steps use data read within the
            // current scope.
            _document = _dalFacade.Repositories.DocumentRepository.Reload(_document, include);
            // Rewinds the main content and every attachment stream to the start, so packing reads
            // each one from its beginning even if it was read before.
            _document.Content.Position = 0;
            foreach (var attachment in _document.Attachments)
            {
                attachment.Content.Position = 0;
            }
            // The two trailing arguments are passed as empty strings.
            return _creationManager.CreateLetterExchange(_connection, _document, _letterTheme, string.Empty, string.Empty);
        }
    }
}
