/*
 * Lists the reporting company's documents whose description matches a chosen form name, optionally
 * narrowed by year, each with a status taken from its related exchange. A chosen document is
 * handed to a copy-documents activity. Setting SelectedForm or ReportingYear, or navigating to the
 * view, reloads the list. The sort flags reorder the list that is already loaded. Loading needs
 * both a reporting company in the module environment and a selected form, and without either the
 * list is emptied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.ReportingPeriod;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Repositories;
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Choice of a sent report to clarify: the company's sent reports of the chosen form and
    /// year are listed, and the chosen one is copied into a new draft.
    /// </summary>
    public class SendClarificationViewModel : WithCommandsViewModel, ISendClarificationViewModel
    {
        private readonly IFsgsDalFacade _dalFacade;
        private readonly IFsgsUoWService _uowService;
        private readonly IFsgsModuleEnvironment _moduleEnvironment;
        private readonly IExchangeStatusDetector _statusDetector;
        private readonly IFsgsActivitiesSet _activitiesSet;
        private readonly IMetaFormRepository _metaFormRepository;
        /// <summary>
        /// Starts empty so Documents is never null before the first load. Each load or sort
        /// replaces it with a materialized list.
        /// </summary>
        private IEnumerable<IDocumentAdapter> _documents = Enumerable.Empty<IDocumentAdapter>();
        private IMetaFormSummary _selectedForm;
        private IFsgsReportingPeriod _selectedReportingPeriod;
        private int? _reportingYear;
        private bool _isBusy;
        /// <summary>
        /// The sort flags only record the last requested direction. A reload does not reapply them,
        /// so the list comes back in query order.
        /// </summary>
        private bool _isDescriptionSortAsc;
        private bool _isCreatedSortAsc;
        private bool _isStatusSortAsc;

        public SendClarificationViewModel(IFsgsDalFacade dalFacade, IFsgsUoWService uowService, IFsgsModuleEnvironment moduleEnvironment,
            IExchangeStatusDetector statusDetector, IFsgsActivitiesSet activitiesSet, IMetaFormRepository metaFormRepository,
            IReportingPeriodSet reportingPeriodSet)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _moduleEnvironment = moduleEnvironment;
            _statusDetector = statusDetector;
            _activitiesSet = activitiesSet;
            _metaFormRepository = metaFormRepository;
            // The period list is read once here and is not refreshed afterwards.
            ReportingPeriods = reportingPeriodSet.AllFsgsPeriods;
            DialogRequest = new CanCloseUserDialogRequestt();
            // The Clarify command is disabled when no document is passed as its parameter.
            _commands["Clarify"] = new DelegateCommand<IDocumentAdapter>(Clarify, d => d != null);
        }

        public IEnumerable<IDocumentAdapter> Documents
        {
            get { return _documents; }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public IEnumerable<IMetaFormSummary> FormsCollection
        {
            // The summaries are fetched from the repository again on each read.
            get { return _metaFormRepository.GetMetaFormSummaries(); }
        }

        public IMetaFormSummary SelectedForm
        {
            set
            {
                _selectedForm = value;
                // Choosing a form reloads at once, and a null form empties the list. There is no
                // getter, so the view can only push the choice in.
                LoadDocuments();
            }
        }

        public IEnumerable<IFsgsReportingPeriod> ReportingPeriods { get; private set; }

        public IFsgsReportingPeriod SelectedReportingPeriod
        {
            get { return _selectedReportingPeriod; }
            set
            {
                _selectedReportingPeriod = value;
                RaisePropertyChanged(() => SelectedReportingPeriod);
            }
        }

        public int? ReportingYear
        {
            get { return _reportingYear; }
            set
            {
                _reportingYear = value;
                RaisePropertyChanged(() => ReportingYear);
                // The year, null included, is passed unchanged into the document query.
                LoadDocuments();
            }
        }

        public bool IsDescriptionSortAsc
        {
            get { return _isDescriptionSortAsc; }
            set
            {
                _isDescriptionSortAsc = value;
                // Only Documents raises a change notification here, not the flag itself.
                Sort(d => d.Description, value);
            }
        }

        public bool IsCreatedSortAsc
        {
            get { return _isCreatedSortAsc; }
            set
            {
                _isCreatedSortAsc = value;
                Sort(d => d.CreationDate, value);
            }
        }

        public bool IsStatusSortAsc
        {
            get { return _isStatusSortAsc; }
            set
            {
                _isStatusSortAsc = value;
                Sort(d => d.Status, value);
            }
        }

        public bool KeepAlive
        {
            // Returning false lets the region discard this view after navigating away.
            get { return false; }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Each arrival reloads using the form and year already held by this instance.
            LoadDocuments();
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        private void LoadDocuments()
        {
            // A missing parameter and a value that is not an ICompany both give null, which
            // empties the list.
            var company = _moduleEnvironment.Contains(ModuleEnvironmentParams.ReportingCompany)
                ? _moduleEnvironment.GetParameter(ModuleEnvironmentParams.ReportingCompany) as ICompany
                : null;
            if (company == null || _selectedForm == null)
            {
                _documents = Enumerable.Empty<IDocumentAdapter>();
                RaisePropertyChanged(() => Documents);
                return;
            }
            // The finally block clears IsBusy even when a query throws. The exception then
            // propagates, and Documents keeps its previous list with no notification.
            IsBusy = true;
            try
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
                {
                    // The company's connection identifiers, as strings, are what tie the document
                    // query to that company.
                    var connections = _dalFacade.Repositories.ConnectionRepository
                        .Query(new FsgsConnectionQueryParam { CompanyIdentifiers = new[] { company.Identifier } })
                        .Select(c => c.Identifier.ToString()).ToList();
                    // Form and document are linked only by the document's Description equalling
                    // the form's Name.
                    var documents = _dalFacade.Repositories.DocumentRepository.Query(new FsgsDocumentQueryParam
                    {
                        RelatedConnectionsIdentifiers = connections,
                        DirtyDocuments = false,
                        Description = _selectedForm.Name,
                        Year = _reportingYear
                    }).ToList();
                    // GetStatus issues one exchange query per document inside this read-only
                    // scope. ToList forces all of those queries to run before the scope closes.
                    _documents = documents.Select(d => (IDocumentAdapter)new DocumentAdapter(d, d.Description, GetStatus(d))).ToList();
                }
            }
            finally
            {
                IsBusy = false;
            }
            RaisePropertyChanged(() => Documents);
        }

        private StatementStatus GetStatus(IDocument document)
        {
            var exchange = _dalFacade.Repositories.ExchangeRepository.Query(new FsgsExchangeQueryParam { ByRelatedDocument = document }).FirstOrDefault();
            // A document with no related exchange is shown as UnSigned.
            return exchange != null ? _statusDetector.Get(exchange) : StatementStatus.UnSigned;
        }

        private void Sort<TKey>(Func<IDocumentAdapter, TKey> key, bool ascending)
        {
            // OrderBy is stable, so items with equal keys keep their current relative order.
            // Sorting by status after sorting by description therefore keeps descriptions ordered
            // within each status.
            _documents = ascending ? _documents.OrderBy(key).ToList() : _documents.OrderByDescending(key).ToList();
            RaisePropertyChanged(() => Documents);
        }

        /// <summary>
        /// Copies the chosen report into a new draft of the same connection.
        /// </summary>
        private void Clarify(IDocumentAdapter adapter)
        {
            var document = adapter.GetAdaptedItem();
            IConnection connection;
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
            {
                // First throws when no connection matches the document's related connection
                // identifier.
                connection = _dalFacade.Repositories.ConnectionRepository
                    .Query(new FsgsConnectionQueryParam { Identifier = document.RelatedConnectionIdentifier.ToString() }).First();
            }
            // The connection is loaded in a scope that has already ended before the activity runs.
            _activitiesSet.GetCopyDocumentsActivity(document, connection, true).Run(new ProgressReportBackground());
        }
    }
}
