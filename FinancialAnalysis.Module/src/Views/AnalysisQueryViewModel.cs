/*
 * Lists a company's documents of one KND code for the financial stability node and starts the
 * analysis on the user's selection. An AnalisysNodeChanged event for that node resets the result
 * area, stores the company and loads documents through the DAL. Selecting rows re-evaluates the
 * Analysis command, which builds a calculator from the selected documents and hands it to the
 * result views through FinancialStabilityDocumentsChanged. ResultPart picks which result view is
 * navigated into the result region. The Import command brings in a file through an import activity
 * and reloads the list when that activity ends without halting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using FinancialAnalysis.LogicLayer.Shared;
using FinancialAnalysis.Module.Enums;
using FinancialAnalysis.Module.Events;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Constants;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    internal class AnalysisQueryViewModel : WithCommandsViewModel, IAnalysisQueryViewModel
    {
		/// <summary>
		/// Passed as the only KND value in the document query, so the list holds documents of this
		/// one code.
		/// </summary>
		private const String KND = "0710099";
        /// <summary>
        /// Open-file dialog filter: a description before the bar and a file mask after it. {0} is
        /// filled with the company's INN string so only that company's files match; for example,
        /// INN 1234567890 gives the mask NO_BUHOTCH_*_*_1234567890*_*_*.xml.
        /// </summary>
        private const String FILTER_PATTERN = "Отчетность (NO_BUHOTCH XML)|NO_BUHOTCH_*_*_{0}*_*_*.xml";
        /// <summary>
        /// Raw selection from the view; only the IDocumentRowAdapter items in it count as selected
        /// (see Selected).
        /// </summary>
        private IEnumerable _selectedDocuemnts;
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Set only in OnNodeChanged; LoadDocuments and the Import command read it, so both expect
        /// a node change to have arrived first.
        /// </summary>
        private ICompany _company;
        private ITaxDalFacade _dalFacade;
        private ITaxUoWService _uowService;
        /// <summary>
        /// Backing list for Documents; each load replaces it as a whole rather than editing it in
        /// place.
        /// </summary>
        private ObservableCollection<IDocumentRowAdapter> _adapters = new ObservableCollection<IDocumentRowAdapter>();
        private IDocInfrastructureStatusService _docStatusService;
        private IFormSchemasFacade _formsFacade;
        private IRegionManager _regionManager;

        /// <summary>
        /// Kept in a field as well as in _commands so the SelectedDocuments setter can raise its
        /// CanExecuteChanged.
        /// </summary>
        private DelegateCommand _analysisCommand;
        private ITaxActivitiesSet _activitySet;
        private IHostContentFactory _hostFactory;

        private bool _isEnabled;
        private TreeNodes _currentNode;
        private bool _isFilterExpanded;
        /// <summary>
        /// Null means no result view is shown; each node change sets it back to null.
        /// </summary>
        private ResultPartState? _resultPart;
        private readonly IDocumentInfoFactory _docInfoFactory;

        /// <summary>
        /// Stores the injected services, then wires the commands before subscribing to node
        /// changes; the filter panel starts expanded.
        /// </summary>
        public AnalysisQueryViewModel(IEventAggregator eventAggregator
            , ITaxDalFacade dalFacade
            , ITaxUoWService uowService
            , IFormSchemasFacade formsFacade
            , IRegionManager regionManager
            , ITaxActivitiesSet activitySet
            , IHostContentFactory hostFactory
            , IDocInfrastructureStatusService docStatusService
            , ICompanyConfigurateCalculator configurateCalculator
            , IDocumentInfoFactory docInfoFactory)
        {
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _formsFacade = formsFacade;
            _regionManager = regionManager;
            _activitySet = activitySet;
            _hostFactory = hostFactory;
            _configurateCalculator = configurateCalculator;
            _docStatusService = docStatusService;
            _docInfoFactory = docInfoFactory;
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfigureCommands();
            Subscribes();
            _isFilterExpanded = true;
        }

        public TreeNodes CurrentNode
        {
            get { return _currentNode; }
            private set
            {
                _currentNode = value;
                RaisePropertyChanged(() => CurrentNode);
            }
        }

        /// <summary>
        /// Setting the selection re-evaluates whether Analysis can run, which needs at least one
        /// selected document.
        /// </summary>
        public IEnumerable SelectedDocuments
        {
            get { return _selectedDocuemnts; }
            set
            {
                _selectedDocuemnts = value;
                RaisePropertyChanged(() => SelectedDocuments);
                _analysisCommand.RaiseCanExecuteChanged();
            }
        }

        public IEnumerable<IDocumentRowAdapter> Documents
        {
            get { return _adapters; }
            private set
            {
                // Copies the sequence into a new collection and raises the change so bindings pick
                // up the new list instead of observing item changes.
                _adapters = new ObservableCollection<IDocumentRowAdapter>(value);
                RaisePropertyChanged(() => Documents);
            }
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                RaisePropertyChanged(() => IsEnabled);
            }
        }

        /// <summary>
        /// Builds _calculator from the company and the selected documents in Analysis.
        /// </summary>
        private ICompanyConfigurateCalculator _configurateCalculator;

        /// <summary>
        /// Result of the last Analysis run, sent to each result view when it is shown; null until
        /// Analysis has run.
        /// </summary>
        private ICompanyCalculator _calculator;

        public bool IsFilterExpanded
        {
            get { return _isFilterExpanded; }
            set
            {
                _isFilterExpanded = value;
                RaisePropertyChanged(() => IsFilterExpanded);
            }
        }

        public ResultPartState? ResultPart
        {
            get { return _resultPart; }
            set
            {
                // Setting the same value does nothing, so re-running Analysis while a view is
                // already shown has to publish the new calculator itself (see Analysis).
                if(_resultPart == value)
                    return;

                _resultPart = value;

                // Each known state navigates its own view into the result region and then
                // publishes the current calculator so the newly shown view can build its report;
                // any other value, including null, deactivates the region.
                if (_resultPart == ResultPartState.TinyReport)
                {
                    _regionManager.NavigateView<FinancialStabilityView>("an:AnalisysResultRegion");
                    _eventAggregator.GetEvent<FinancialStabilityDocumentsChanged>()
                        .Publish(new FinancialStabilityDocumentsChangedArg(_calculator));
                }
                else if (_resultPart == ResultPartState.Creditworthiness)
                {
                    _regionManager.NavigateView<CreditStandingView>("an:AnalisysResultRegion");
                    _eventAggregator.GetEvent<FinancialStabilityDocumentsChanged>()
                        .Publish(new FinancialStabilityDocumentsChangedArg(_calculator));
                }
                else if (_resultPart == ResultPartState.ExtendedReport)
                {
                    _regionManager.NavigateView<ExtendedReportView>("an:AnalisysResultRegion");
                    _eventAggregator.GetEvent<FinancialStabilityDocumentsChanged>()
                        .Publish(new FinancialStabilityDocumentsChangedArg(_calculator));
                }
                else
                {
                    _regionManager.DeactivateRegion("an:AnalisysResultRegion");
                }

                RaisePropertyChanged(() => ResultPart);
            }
        }

        #region Implementation of INavigationAware

        /// <summary>
        /// Returning true lets Prism reuse this instance for every navigation request to this view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        #endregion

        #region Implementation of IRegionMemberLifetime

        /// <summary>
        /// Keeps the view and this instance in the region when it is deactivated, so the loaded
        /// list and the selection survive.
        /// </summary>
        public bool KeepAlive { get { return true; } }

        #endregion

        private void ConfigureCommands()
        {
            // Can execute only when at least one selected item is a document row; a null selection
            // counts as empty.
            _analysisCommand = new DelegateCommand(Analysis, () => Selected.IsNotNull() && Selected.Any());
            _commands["Analysis"] = _analysisCommand;
            _commands["Import"] = new DelegateCommand(OmImport);
        }

        /// <summary>
        /// Shows the file dialog. On OK it runs the import activity inside a progress dialog host
        /// and reloads the document list once the activity completes, unless it was halted;
        /// cancelling the dialog does nothing.
        /// </summary>
        private void OmImport()
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.CheckFileExists = true;
            openFileDialog.Filter = Convert.ToString(String.Format(FILTER_PATTERN, _company.InnString));

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                var activity = _activitySet.GetTaxImportActivity(openFileDialog.FileName);
                // The reporting event takes a map from each activity to the callback run after it;
                // here it holds one entry.
                var onDocsLoaded = new Dictionary<LANBEREL.Repository.Activities.IActivity, Action>();
                onDocsLoaded.Add(activity, () =>
                    {
                        // A halted import leaves the list as it was.
                        if (!activity.IsHalted) LoadDocuments();
                    });
                var host = _hostFactory.CreateHost();
                // Opens the host dialog, then navigates the progress view into the host's region.
                DialogRequest.Raise(host);
                _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
                _eventAggregator.GetEvent<ActivityRunReportingEvent>()
                    .Publish(new ActivityRunReportingEventArg(@"Импорт документа для анализа", @"Данные подготовлены!", onDocsLoaded));
            }
        }

        /// <summary>
        /// Collapses the filter and builds a new calculator for the current company and selection.
        /// When no view is shown yet, setting TinyReport navigates and publishes. Otherwise the
        /// shown view gets the calculator through a direct publish, since ResultPart would not
        /// change.
        /// </summary>
        private void Analysis()
        {
            IsFilterExpanded = false;
            _calculator = _configurateCalculator.Configurate(_company, Selected);
            if (ResultPart== null)
                ResultPart = ResultPartState.TinyReport;
            else
            {
                _eventAggregator.GetEvent<FinancialStabilityDocumentsChanged>()
                    .Publish(new FinancialStabilityDocumentsChangedArg(_calculator));
            }
        }

        public IEnumerable<IDocument> Selected
        {
            get
            {
                // Items of other types are skipped; a null selection gives an empty sequence,
                // never null.
                return SelectedDocuments.IsNotNull() ? SelectedDocuments.OfType<IDocumentRowAdapter>().Select(e => e.Document) : Enumerable.Empty<IDocument>();
            }
        }

        private void OnNodeChanged(AnalisysNodeChangedArg arg)
        {
            // Only the FinanctialStabilityNode node applies to this panel; other nodes leave its state untouched.
            if (arg.SelectedNode != TreeNodes.FinanctialStabilityNode)
                return;

            // Drops the extended report region and clears the result view before loading, so
            // results for the previous company are not left on screen.
            _regionManager.Regions.Remove("an:ExtendedReportRegion");
            ResultPart = null;
            IsFilterExpanded = true;

            CurrentNode = arg.SelectedNode;
            _company = arg.Company;
            LoadDocuments();
        }

        private void LoadDocuments()
        {
            // Reads without a surrounding transaction.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
            {
                // Takes the company's first connection, if any; without one the panel is disabled
                // and the list emptied.
                var connection = _dalFacade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam { CompanyIdentifier = _company.Identifier }).FirstOrDefault();

                if (connection.IsNotNull())
                {
                    IsEnabled = true;
                    var repo = _dalFacade.Repositories.DocumentRepository;
                    // Documents must belong to that connection and carry the KND code.
                    var qp = new TaxDocumentQueryParam
                        {
                            RelatedConnectionsIdentifiers = new List<String> { connection.Identifier.ToString() },
                            KndCollection = new[] {KND}
                        };

                    Documents = repo.Query(qp)
                        .Select(Map)
                        .ToList();
                }
                else
                {
                    IsEnabled = false;
                    Documents = Enumerable.Empty<IDocumentRowAdapter>();
                }
            }
        }

        /// <summary>
        /// Wraps a document with its display name and statement status for a list row.
        /// </summary>
        private IDocumentRowAdapter Map(IDocument doc)
        {
            var docName = _docInfoFactory.GetName(doc);
            var status = _docStatusService.GetStatementStatusOf(doc);
            return new DocumentRowAdapter(doc, status, docName);
        }

        private void Subscribes()
        {
            // Routes every node selection to OnNodeChanged, which ignores all nodes but the
            // financial stability one.
            _eventAggregator.GetEvent<AnalisysNodeChanged>().Subscribe(OnNodeChanged);
        }

    }
}
