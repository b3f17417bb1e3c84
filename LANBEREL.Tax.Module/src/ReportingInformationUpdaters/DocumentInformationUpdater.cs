/*
 * Attaches behaviour to tax-module document entries in the reporting list. CanUpdate accepts only
 * tax documents. Update stores delegates on the entry for view, edit, check, send, delete and
 * details, and fills in the region name from its code. Most activities come from the document
 * factory. The open and details delegates run their work through the error handler's CreateAction,
 * so exceptions thrown inside them go to that handler. ShowExchangeDetails first loads the
 * document inside a unit-of-work scope, then switches to the UI thread to show it.
 */
using System;
using System.Linq;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.ReportingPeriod;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Views;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.Module.ReportingInformationUpdaters
{
    public class DocumentInformationUpdater : IReportingInformationUpdater
    {
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;
        private readonly IErrorsHandlerService _errorHandleService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFormSchemasFacade _formSchemaFacade;
        private readonly IDocumentInfoFactory _docFactory;
        private readonly ITaxActivitiesSet _taxActivities;
        private readonly IReportingPeriodSet _periodsSet;
        private readonly ILoggerFacade _logger;
        private readonly IRegionManager _regionManager;
        private readonly ITaxReportingStatisticRepository _reportingStatisticRepository;
        private IFormSchemasFacade _formsFacade;
        private ICountryRegionsRepository _regionsRep;

        public DocumentInformationUpdater(ITaxUoWService uowService, ITaxDalFacade dalFacade, IErrorsHandlerService errorHandleService,
                                          IEventAggregator eventAggregator, IFormSchemasFacade formSchemaFacade,
                                          IDocumentInfoFactory docFactory, ITaxActivitiesSet taxActivities, IReportingPeriodSet periodsSet, 
                                          ILoggerFacade logger, IRegionManager regionManager, ITaxReportingStatisticRepository reportingStatisticRepository,
                                         IFormSchemasFacade formsFacade, ICountryRegionsRepository regionsRep)
        {
            // The dialog request is created once per updater, so ConfirmSendDialog is not null
            // from construction on.
            ConfirmSendDialog = new UserDialogRequest();

            _uowService = uowService;
            _dalFacade = dalFacade;
            _errorHandleService = errorHandleService;
            _eventAggregator = eventAggregator;
            _formSchemaFacade = formSchemaFacade;
            _docFactory = docFactory;
            _taxActivities = taxActivities;
            _periodsSet = periodsSet;
            _logger = logger;
            _regionManager = regionManager;
            _reportingStatisticRepository = reportingStatisticRepository;
            _formsFacade = formsFacade;
            _regionsRep = regionsRep;
        }

        /// <summary>
        /// Both conditions must hold: a tax-module entry that is not a document is rejected, and so
        /// is a document from any other module.
        /// </summary>
        public bool CanUpdate(IReportingInformation reportingInfo)
        {
            return reportingInfo.ModuleType == ModuleType.Tax && reportingInfo.IsDocument;
        }

        public void Update(IReportingInformation reportingInfo)
        {
            _logger.Log("ФНС. Обновление черновика " + reportingInfo.Identifier + "...", Category.Debug, Priority.Low);
            // Both lambdas capture reportingInfo and do no work during Update; they differ only in
            // the isView flag, true for viewing and false for editing.
            reportingInfo.OpenViewAction = openAction => OpenDocument(reportingInfo, openAction, true);
            reportingInfo.OpenEditAction = openAction => OpenDocument(reportingInfo, openAction, false);
            reportingInfo.CheckActivity = _docFactory.CheckActionFor(reportingInfo);
            reportingInfo.SendActivity = _docFactory.SendActivity(reportingInfo);
            // The statistics repository's DecrementCounter is passed as a delegate to the
            // factory's delete activity rather than being called here.
            reportingInfo.DeleteActivity = _docFactory.DeleteActivity(reportingInfo, _reportingStatisticRepository.DecrementCounter);
            reportingInfo.ShowDetailsAction = (regionName, checkRegionName) => ShowExchangeDetails(reportingInfo, regionName, checkRegionName);
            // RegionName is looked up only when a code is present; with a null code any existing
            // RegionName is left unchanged.
            if (reportingInfo.RegionCode != null)
            {
                reportingInfo.RegionName = _regionsRep.GetRegionName(reportingInfo.RegionCode);
            }
            _logger.Log("ФНС. Завершение обновления черновика.", Category.Debug, Priority.Low);
        }

        public UserDialogRequest ConfirmSendDialog { get; private set; }

        /// <summary>
        /// CreateAction wraps the factory's open action with the label "OpenDocument" and a no-op
        /// first delegate, and the result is invoked at once. The factory's action then receives
        /// the caller's openAction.
        /// </summary>
        private void OpenDocument(IReportingInformation reportingInfo, Action<string> openAction, bool isView)
        {
            _errorHandleService.CreateAction(this, "OpenDocument", string.Empty, () => { }, () => _docFactory.OpenActionFor(reportingInfo, isView)
                .Invoke(openAction)).Invoke();
        }

        /// <summary>
        /// Shows the stored exchange details of one document in regionName, and gives the details
        /// view model a callback that places a view into checkRegionName.
        /// </summary>
        private void ShowExchangeDetails(IReportingInformation reportingInfo, string regionName, string checkRegionName)
        {
            _errorHandleService.CreateAction(this, "ShowExchangeDetails", string.Empty, () => { }, () =>
            {
                IDocument showDocument;
                // The scope covers only the lookup; the loaded document is used later on the UI
                // thread, after the scope has been disposed.
                using (_uowService.GetScope())
                {
                    var docsRep = _dalFacade.Repositories.DocumentRepository;
                    // The query filters by this one entry's identifier, converted to a string, so
                    // at most the first match is used.
                    var query = new TaxDocumentQueryParam
                    {
                        Identifiers = new[] { reportingInfo.Identifier.ToString() }
                    };
                    showDocument = docsRep.Query(query).FirstOrDefault();
                    // If the document is no longer in the repository, the exception stops the
                    // action before any navigation, and the error handler deals with it.
                    if (showDocument == null)
                        throw new Exception("Документ удален другим пользователем");
                }

                // Navigation and view access must happen on the UI thread, so this part is
                // dispatched at normal priority after the data access has finished.
                UIThreadDispatcher.Instance.Invoke(() =>
                {
                    // After navigation the region must hold exactly one active view, since Single
                    // throws for zero or several. The callback clears checkRegionName before
                    // adding, so that region ends up holding only the most recently supplied view.
                    _regionManager.RequestNavigate(regionName, ViewNames.TaxDirtyDetailsView);
                    ((IView<ITaxDirtyDetailsViewModel>)_regionManager.Regions[regionName].ActiveViews.Single()).ViewModel.SetDocument(showDocument,
                        view =>
                        {
                            _regionManager.ClearRegionSafely(checkRegionName);
                            _regionManager.AddToRegion(checkRegionName, view);
                        });
                }, DispatcherPriority.Normal);
                
            }).Invoke();
        }
    }
}
