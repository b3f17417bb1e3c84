/*
 * Turns a set of already parsed documents into one saved document exchange for a connection, then
 * offers the follow-up actions on it. InnerRun calls CreateExchanges, which stamps every document
 * with the main department's package version, builds and saves the exchange in its own committed
 * unit of work, and stores it in DocumentExchange. After that, InnerRun records the import in user
 * history, counts it as Dirty for the company, and builds the check, remove, view and send
 * activities. RefreshActivities rebuilds those activities from a fresh reload and depends on
 * DocumentExchange having been set by a run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Talmetra;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Service;
using LANBEREL.Pfr.LogicLayer.Enums;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.Utility;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Helpers;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Pfr;
using LANBEREL.UnitOfWork;
using Activity = LANBEREL.Repository.Activities.Activity;
using IActivity = LANBEREL.Repository.Activities.IActivity;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    public class ImportExchangeActivity : Activity, IImportExchangeActivity
    {
        protected readonly IPfrActivitiesSet _mailActivities;
        protected readonly IExchangeBuilderFactory _exchangeBuilderFactory;
        protected readonly IConnection _connection;
        protected readonly IEnumerable<IDocumentInfo> _documents;
        protected readonly IPackValidationService _packValidationService;
        protected readonly IPfrReportingStatisticRepository _reportingStatistic;
        protected readonly ILoggerFacade _logger;
        protected readonly IPfrUoWService _uoWService;
        protected readonly IPfrDalFacade _dalFacade;
        protected readonly IEventAggregator _eventAggregator;
        protected readonly IDocumentCheckService _documentCheckService;
        protected readonly IUserHistoryService _userHistoryService;
        /// <summary>
        /// Callback handed to each CheckExchangeActivity this class builds; it is not called here
        /// directly.
        /// </summary>
        protected readonly Action<IPFRCheckable> _showCheckResults;
        protected readonly Action _showActionLissi;

        public ImportExchangeActivity(IConnection connection, IEnumerable<IDocumentInfo> documents,
            IPfrActivitiesSet mailActivities, IExchangeBuilderFactory exchangeBuilderFactory,
            IPackValidationService packValidationService, IPfrUoWService uoWService, IPfrDalFacade dalFacade, IEventAggregator eventAggregator,
            IDocumentCheckService documentCheckService, Action<IPFRCheckable> showCheckResults, IPfrReportingStatisticRepository reportingStatistic,
            ICheckNeedUpdateCsp checkNeedUpdateCsp, ILoggerFacade logger,
            IUserHistoryService userHistoryService)
        {
            _mailActivities = mailActivities;
            _exchangeBuilderFactory = exchangeBuilderFactory;
            _connection = connection;
            _documents = documents;
            _packValidationService = packValidationService;
            _uoWService = uoWService;
            _dalFacade = dalFacade;
            _eventAggregator = eventAggregator;
            _documentCheckService = documentCheckService;
            _showCheckResults = showCheckResults;
            _reportingStatistic = reportingStatistic;
            _logger = logger;
            _userHistoryService = userHistoryService;
        }

        #region IImportExchangeActivity Members

        /// <summary>
        /// Null until CreateExchanges assigns it. The run and every method below read it, and the
        /// protected setter lets overrides of CreateExchanges set it.
        /// </summary>
        public IDocumentExchange DocumentExchange { get; protected set; }

        protected virtual void CreateExchanges()
        {
            // Commit is reached only after the file updates, the build and the save have all
            // succeeded.
            using (IUnitOfWorkScope unitOfWork = _uoWService.GetScope(UnitOfWorkScopeTransactionOptions.RequiredNew))
            {
                // Each file gets its package type and signers by the main department's package
                // version.
                foreach (var document in _documents)
                    VersionRepository.UpdatePFRFile(document, _connection.MainPfrDepartment.PackageVersion);
                // The exchange type comes from the types of all documents taken together. The
                // builder is chosen by the connection, that type and the same package version used
                // for the files above.
                IDocumentExchangeBuilder builder = _exchangeBuilderFactory.GetBuilder(_connection,
                    DocumentTypeClass.GetExchangeType(_documents.Select(d => d.PFRDocumentType)), _connection.MainPfrDepartment.PackageVersion);
                // DocumentExchange is assigned before the save, so if Save or Commit throws, the
                // property still holds the exchange that was built.
                DocumentExchange = builder.CreateExchange(_documents.ToArray());
                _dalFacade.Repositories.ExchangeRepository.Save(DocumentExchange);
                unitOfWork.Commit();
            }
        }

        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress(Text.StartImportExchange);
            try
            {
                // Any exception from here on, including a failed creation, goes to
                // progress.ReportError. The follow-up activities then keep their earlier values,
                // which are null on a first run.
                CreateExchanges();
                // First() needs at least one transaction in the new exchange. With none, it throws
                // InvalidOperationException, which the catch reports after the exchange has
                // already been committed.
                _userHistoryService.WriteHistory(UserActionType.ImportDoc, string.Format("Id={0},ExchangeID={1},FileName={2}", DocumentExchange.Identifier, DocumentExchange.ExchangeID,
                    DocumentExchange.Transactions.First().MainDocument.FileName));

                // Counts the new exchange as Dirty. RemoveExchangeActivity decrements Dirty when
                // an exchange still in Created or NotValidate status is deleted.
                _reportingStatistic.IncrementCounter(_connection.Company, CounterType.Dirty);
                // These four activities are built only after creation succeeded, all from the same
                // exchange and connection, and RefreshActivities rebuilds them.
                CheckActivity = new CheckExchangeActivity(DocumentExchange, _documentCheckService,
                    _showCheckResults, _uoWService, _dalFacade, _logger);
                RemoveActivity = _mailActivities.GetRemoveExchangeActivity(DocumentExchange, _connection);
                ViewActivity = _mailActivities.GetViewExchangeActivity(DocumentExchange);
                SendActivity = _mailActivities.GetExpressSendActivity(DocumentExchange, _connection);                
                progress.ReportProgress(Text.ImportExchangeSuccess);
            }
            catch (Exception ex)
            {
                progress.ReportError(ex);
            }
        }

        public IActivity RemoveActivity { get; private set; }

        public IDocumentCheckActivity CheckActivity { get; private set; }

        public IDocumentViewActivity ViewActivity { get; private set; }

        public IDocumentSendActivity SendActivity { get; private set; }

        /// <summary>
        /// Reads DocumentExchange directly, so it throws NullReferenceException if called before an
        /// exchange was set.
        /// </summary>
        public Guid GetFormedDocumentIdentifier()
        {
            return DocumentExchange.Identifier;
        }

        /// <summary>
        /// The reload result only feeds the new activities; DocumentExchange itself keeps the
        /// object assigned during the run.
        /// </summary>
        public void RefreshActivities()
        {
            IDocumentExchange exchange;
            // Opened with default options, unlike the RequiredNew scope used to create the
            // exchange, and only to load the exchange together with its documents.
            using (_uoWService.GetScope())
            {
                var include = _dalFacade.Includes.DocumentExchangeIncludesSet.LoadDocuments;
                exchange = _dalFacade.Repositories.ExchangeRepository.Reload(DocumentExchange, include);
            }
            CheckActivity = new CheckExchangeActivity(exchange, _documentCheckService,
                    _showCheckResults, _uoWService, _dalFacade, _logger);
            RemoveActivity = _mailActivities.GetRemoveExchangeActivity(exchange, _connection);
            ViewActivity = _mailActivities.GetViewExchangeActivity(exchange);
            // Once a send is correct, or after a refresh that already took the send away, sending
            // is no longer offered.
            if (SendActivity == null || SendActivity.IsDocumentSendCorrect)
            {                
                SendActivity = null;
            }
            else
            {
                // The send activity is rebuilt from the reloaded exchange while the previous one
                // exists and has not yet sent correctly.
                SendActivity = _mailActivities.GetExpressSendActivity(exchange, _connection);
            }            
        }

        #endregion
    }
}
