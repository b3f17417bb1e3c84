/*
 * Sends a statistical report through the shared express send pipeline. On each run it reloads the
 * document with its signatures and asks the creation manager for a statistical exchange.
 * Prerequisite checks, packing, saving, mailing and sync all come from the base class.
 */
using System;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.Entities.Exchange;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;
using LANBEREL.Fsgs.LogicLayer.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    public sealed class ExpressStatisticalSendActivity : AbstractExpressSendActivity
    {
        /// <summary>
        /// Overwritten with the reloaded copy on every CreateExchange call.
        /// </summary>
        IDocument _document;
        
        public ExpressStatisticalSendActivity(
            IDocument document,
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
            _document = document;
        }

        protected override IDocumentExchange CreateExchange()
        {
            // Only signatures are requested here, whereas the letter variant loads content and
            // attachments and rewinds their streams.
            var include = _dalFacade.Includes.DocumentIncludesSet.LoadSignatures;
            // Runs inside the base class's unit-of-work scope, so the reload shares the
            // transaction that later saves the exchange.
            _document = _dalFacade.Repositories.DocumentRepository.Reload(_document, include);
            return _creationManager.CreateStatisticalExchange(_connection, _document);
        }
    }
}
