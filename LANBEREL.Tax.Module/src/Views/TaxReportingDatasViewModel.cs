/*
 * Lists tax documents of one requested form code so that some can be picked, then builds the
 * objective reporting data for the picked ones. A TaxReportingDatasRequestEvent starts a
 * background load that queries documents page by page, keeps those matching the configured rule
 * groups and exposes them as rows. The Select command reloads the selected documents with their
 * reporting data and passes them to the reporting-data service. Select uses the period, year and
 * document config stored by the last request handler, so a request must come first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Includes;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Events;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.Module.Views
{
    public class TaxReportingDatasViewModel : WithCommandsViewModel, ITaxReportingDatasViewModel, INotifyCanCloseChanged, IRegionMemberLifetime, IConfirmNavigationRequest
    {
        #region Поля и конструктор

        /// <summary>
        /// Page size of each repository query and the step of the paging loop.
        /// </summary>
        private const int PackValue = 10;

        private bool _canClose;
        private IEventAggregator _eventAggregator;
        private ITaxUoWService _uowService;
        private ITaxDalFacade _dalFacade;
        private IRegionManager _regionManager;
        private IReportingDataManageService _reportingDataManageService;
        private IDocInfrastructureStatusService _documentStatusService;
        private IFormSchemasFacade _formsFacade;
        private IReportingDocumentConfig _documentConfig;
        private readonly IDocumentInfoFactory _documentInfoFactory;

        private bool _isBusy;
        private IEnumerable<IDocumentRowAdapter> _documents;
        private IEnumerable _selectedDocuments;
        private string _reportingPeriod;
        private int _reportingYear;
        private IEnumerable<IObjectiveReportingDataInfo> _objectiveReportingDatas;

        public TaxReportingDatasViewModel(IEventAggregator eventAggregator, ITaxUoWService uowService,
            ITaxDalFacade dalFacade, IRegionManager regionManager, IFormSchemasFacade formsFacade,
            IReportingDataManageService reportingDataManageService,
            IDocInfrastructureStatusService documentStatusService, IDocumentInfoFactory documentInfoFactory)
        {
            ConfigureCommands();

            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _regionManager = regionManager;
            _formsFacade = formsFacade;
            _reportingDataManageService = reportingDataManageService;
            _documentStatusService = documentStatusService;
            _documentInfoFactory = documentInfoFactory;

            // Starts empty rather than null so bindings have a value before any Select.
            ObjectiveReportingDatas = Enumerable.Empty<IObjectiveReportingDataInfo>();

            // Without this subscription no documents are ever loaded.
            SubscribeEvents();
        }

        #endregion
        #region Свойства

        public IEnumerable<IDocumentRowAdapter> Documents
        {
            get
            {
                return _documents;
            }
            private set
            {
                _documents = value;
                RaisePropertyChanged(() => Documents);
            }
        }

        public IEnumerable SelectedDocuments
        {
            get { return _selectedDocuments; }
            set
            {
                _selectedDocuments = value;
                RaisePropertyChanged(() => SelectedDocuments);
                // CanContinue is computed from SelectedDocuments, so both are notified together.
                RaisePropertyChanged(() => CanContinue);
            }
        }

        private IEnumerable<IDocumentRowAdapter> SelectedAdapters
        {
            get
            {
                // Returns null when nothing is bound; otherwise items that are not
                // IDocumentRowAdapter are dropped.
                return SelectedDocuments.IsNull() ?
                    null :
                    SelectedDocuments.OfType<IDocumentRowAdapter>();
            }
        }

        public IEnumerable<IObjectiveReportingDataInfo> ObjectiveReportingDatas
        {
            get
            {
                return _objectiveReportingDatas;
            }
            private set
            {
                _objectiveReportingDatas = value;
                RaisePropertyChanged(() => ObjectiveReportingDatas);
            }
        }

        public bool CanCloseDialog
        {
            get { return _canClose; }
            private set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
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

        public bool CanContinue
        {
            // True as soon as any selection object is set, even an empty one.
            get { return SelectedDocuments.IsNotNull(); }
        }

        /// <summary>
        /// False, so the region does not keep this view after it is deactivated.
        /// </summary>
        public bool KeepAlive { get { return false; } }

        #endregion
        #region Команды

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Navigation away is always allowed, with no confirmation.
            continuationCallback(true);
        }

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

        private void ConfigureCommands()
        {
            // The "Close" and "Select" keys name the two commands this view model offers.
            _commands = new CommandCollection();
            _commands["Close"] = new DelegateCommand(OnClose);
            _commands["Select"] = new DelegateCommand(OnSelect);
        }

        private void OnClose()
        {
            // Closes without touching ObjectiveReportingDatas.
            CanCloseDialog = true;
        }

        private void OnSelect()
        {
            var list = SelectedAdapters.Select(x => x.Document).ToList();
            if (list.Count() > 0)
            {
                // The repository calls below run inside this unit-of-work scope, which ends with
                // the using block.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.DontCreate))
                {
                    IDocumentRepository rep = _dalFacade.Repositories.DocumentRepository;
                    IDocumentIncludesSet includes = _dalFacade.Includes.DocumentIncludes;
                    // Period and year come from the last request handler, not from the selection.
                    var criteriaArgs = new CriteriaArgs(_reportingPeriod, _reportingYear);
                    // The Select is deferred, so each document is reloaded only when the service
                    // enumerates res.
                    var res = list.Select(x => rep.Reload(x, includes.IncludeReportingData));
                    ObjectiveReportingDatas = _reportingDataManageService.GetObjectiveReportingDatas(res, _documentConfig, criteriaArgs);
                }
            }
            // Set whether or not documents were selected, so the dialog is closed in both cases.
            CanCloseDialog = true;
        }
        #endregion
        #region Внутренняя логика

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<TaxReportingDatasRequestEvent>()
                .Subscribe(OnTaxReportingDatasRequest);
        }

        private void OnTaxReportingDatasRequest(TaxReportingDatasRequestEventArgs args)
        {
            IsBusy = true;
            // The field is cleared directly and then notified, so the list is empty while loading.
            _documents = Enumerable.Empty<IDocumentRowAdapter>();
            RaisePropertyChanged(() => Documents);
            // Runs the loading on another thread, with the LongRunning hint to the scheduler.
            Task.Factory.StartNew(() =>
            {
                _reportingPeriod = args.Period;
                _reportingYear = args.Year;
                // The decimal version is turned into a Version first; see GetVersion.
                _documentConfig = _reportingDataManageService.Config.GetDocumentConfig(args.Knd, GetVersion(args.Version));
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.DontCreate))
                {
                    IDocumentRepository rep = _dalFacade.Repositories.DocumentRepository;
                    // Query of top documents that are not accepted letters, of the requested form
                    // code only, newest first, PackValue per page.
                    var param = new TaxDocumentQueryParam
                        {
                            OrderByCreationDate = OrderBy.Desc,
                            IsTopDocument = true,
                            IsAcceptedLetter = false,
                            KndCollection = new []{ args.Knd },
                            TakeCount = PackValue,
                        };
						IEnumerable<IObjectiveRuleGroup> rules = _documentConfig.GetObjectiveRuleGroups();
						AvailablePeriodCodesCriterion availablePeriodCodesCriterion = new AvailablePeriodCodesCriterion(_documentConfig.AvailablePeriodCodes);
						var criteriaArgs = new CriteriaArgs(_reportingPeriod, _reportingYear);
						long count = rep.QueryCount(param);
						// Ceiling division. For count 25 this gives 2 + 1 = 3 pages, for 20 it
						// gives 2 + 0 = 2, and for 0 no page is read.
						long delta = (count / PackValue) + (Convert.ToInt16((count % PackValue) > 0)); 
						for (int i = 0; i < delta; i++)
                        {
							            // The i-th page skips PackValue*i documents, so the third
							            // page (i = 2) skips 20.
							            param.SkipCount = PackValue*i;
                            // A document is kept when some rule group matches it on both the
                            // available period codes and that group's selection criterion, and it
                            // has reporting data whose SourceID equals one of that group's
                            // objective data. ToList reads each page while the scope is open.
                            // Sorting is per page by ReportingYear, so pages stay in creation
                            // order.
                            _documents = _documents.Concat
							(
								rep.Query(param).Where(x => rules
									.Any(r => availablePeriodCodesCriterion.And(r.SelectionRule.GetCriterion()).Compare(x, criteriaArgs) &&
									x.ReportingDatas.Any(rd => r.ObjectiveDatas.Any(o => o.SourceID.Equals(rd.SourceID)))))
									.Select(e => CreateRow(e))
									.OrderByDescending(x => x["ReportingYear"])
									.ToList()
							);
                        }
                }
            }, TaskCreationOptions.LongRunning)
            .ContinueWith(t =>
                      {
                          // Runs after the task ends and notifies once with the whole list, then
                          // clears the busy flag.
                          RaisePropertyChanged(() => Documents);
                          IsBusy = false;
                      });
        }

        private IDocumentRowAdapter CreateRow(IDocument document)
        {
            // Each row joins the document with its display name and its statement status.
            string name = _documentInfoFactory.GetName(document);
            StatementStatus status = _documentStatusService.GetStatementStatusOf(document);
            return new DocumentRowAdapter(document, status, name);
        }

        private Version GetVersion(decimal version)
        {
            // Commas become dots, so either decimal separator works. 5.01 becomes "5.01", giving
            // major 5 and minor 1, while 3 becomes "3" and Version(3, 0).
            string[] s = version.ToString().Replace(',', '.').Split(new[] { '.' });
            return s.Count() < 2 ? new Version(int.Parse(s[0]), 0) : new Version(s[0] + "." + s[1]);
        }

        #endregion
    }
}
