/*
 * Shows the online tax documents received for one connection and lets the user open them, delete
 * them or start the online wizard. Nothing is loaded until a ShowIonOnlineDocumentsEvent arrives.
 * That event sets the current connection, builds the navigation path and queries that connection's
 * reports inside a unit-of-work scope. Opening a report marks it viewed, lowers the not-viewed
 * counter and writes its content to a temporary file for the shell. Removing a report asks for
 * confirmation first, then deletes it and lowers the counter in one committed scope, and publishes
 * RecalcTreeCounters so the tree refreshes its counts. Every command depends on the connection
 * that the event sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Wizard;
using LANBEREL.Repository.Constants;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Enums;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Tax.Module.Views
{
    public class IonOnlineDocumentsViewModel : WithCommandsViewModel, IIonOnlineDocumentsViewModel
    {
        /// <summary>
        /// This is the descriptions of the ReportingManagement and Online tree nodes joined with
        /// "/". The show handler appends it after the company title to form the displayed path.
        /// </summary>
        private readonly string RelativeNavigationPath = 
        string.Format("{0}/{1}", EnumDescriptionAttribute.GetEnumDescriptionFrom(
        NavigationTreeNodes.ReportingManagement), EnumDescriptionAttribute.GetEnumDescriptionFrom(
        NavigationTreeNodes.Online));

        protected ILoggerFacade _logger;
        protected IShellExecuteHelper _externalHelper;
        protected ITaxDalFacade _dalFacade;
        protected ITaxUoWService _uowService;
        protected IRegionManager _regionManager;
        protected ITaxModuleEnvironment _environment;
        protected IEventAggregator _eventAggregator;
        /// <summary>
        /// This stays null until the first show event. The StartWizard and RemoveDocument
        /// can-execute checks test it, but HandleOpenDocument uses it without a check.
        /// </summary>
        protected IConnection _currentConnection;
        protected ITaxReportingStatisticRepository _reportingStatistic;

        private IEnumerable<IIonOnlineReport> _reports;
        /// <summary>
        /// This stays null until the ChoisedReports setter first runs.
        /// </summary>
        private List<IIonOnlineReport> _choisedReports;
        private NavigationPathInfo _navigationPathInfo;

        public IonOnlineDocumentsViewModel(
            IRegionManager regionManager, 
            ITaxModuleEnvironment environment,
            IEventAggregator eventAggregator,
            ITaxDalFacade dalFacade,
            ITaxUoWService uowService,
            IShellExecuteHelper externalHelper,
            ILoggerFacade logger,
            ITaxReportingStatisticRepository reportingStatistic)
        {
            _regionManager = regionManager;
            _environment = environment;
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _externalHelper = externalHelper;
            _logger = logger;
            _reportingStatistic = reportingStatistic;

            // Starting with an empty list makes ReportsIsEmpty true before any connection is
            // shown.
            _reports = new List<IIonOnlineReport>();
            UserRequest = new UserDialogRequest();
            ErrorUserRequest = new UserDialogRequest();

            ConfigureCommands();
            SubscribeEvents();
        }

        #region Implementation of IRegionMemberLifetime

        /// <summary>
        /// Returning true keeps this single instance in its region, so the event subscription and
        /// the loaded reports survive navigating away.
        /// </summary>
        public bool KeepAlive { get { return true; } }

        #endregion

        #region Implementation of IConfirmNavigationRequest

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        #endregion

        #region Implementation of INavigationAware

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext) {}

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The wizard deactivates the connections navigation region, and reactivating every
            // view in it here brings that panel back.
            _regionManager.RequestNavigate("inf:REPORTING_MANAGEMENT_REGION",
                                           CommonViewNames.ReportingManagementView);

            foreach (var view in _regionManager.Regions["inf:ReportingConnectionsNavigationRegion"].Views)
            {
                _regionManager.Regions["inf:ReportingConnectionsNavigationRegion"].Activate(view);
            }
        }

        #endregion

        #region Implementation of IIonOnlineDocumentsViewModel

        public UserDialogRequest UserRequest { get; private set; }

        public UserDialogRequest ErrorUserRequest { get; private set; }

        /// <summary>
        /// The setter copies only the items that implement IIonOnlineReport into a new list. Items
        /// of any other type are dropped silently.
        /// </summary>
        public IList ChoisedReports{
            get { return _choisedReports; }
            set
            {
                _choisedReports = new List<IIonOnlineReport>();
                foreach(var item in value)
                {
                    if(item is IIonOnlineReport)
                    {
                        _choisedReports.Add((IIonOnlineReport)item);
                    }
                }

                RaisePropertyChanged(() => ChoisedReports);
            }
        }

        public IEnumerable<IIonOnlineReport> Reports
        {
            get { return _reports; }
            set
            {
                _reports = value;

                RaisePropertyChanged(() => Reports);
                RaisePropertyChanged(() => ReportsIsEmpty);
            }
        }

        public bool ReportsIsEmpty
        {
            // Count() enumerates the sequence. After Remove, Reports is a deferred Where query, so
            // each check runs the filter again.
            get { return Reports.IsNull() || Reports.Count() == 0; }
        }

        public NavigationPathInfo NavigationPathInfo
        {
            get { return _navigationPathInfo; }
            private set
            {
                _navigationPathInfo = value;
                RaisePropertyChanged(() => NavigationPathInfo);
            }
        }

        #endregion

        
        
        private void ConfigureCommands()
        {
            // RemoveDocumentCommand uses the same condition as CanHandleStartWizard: there must be
            // a connection, and its company must not be archived.
            _commands["StartWizard"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(HandleStartWizard, CanHandleStartWizard));

            _commands["OpenDocumentCommand"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand<IIonOnlineReport>(HandleOpenDocument, CanHandleOpenDocument));

            _commands["RemoveDocumentCommand"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand<IIonOnlineReport>(HandleRemoveDocument, (x) => _currentConnection != null && !_currentConnection.Company.IsArchive));
        }

        private bool CanHandleStartWizard()
        {
            return _currentConnection != null && !_currentConnection.Company.IsArchive;
        }

        private void HandleStartWizard()
        {
            // The wizard needs the CEO certificate's thumbprint. Without a certificate, only the
            // error dialog is raised.
            if(_currentConnection.CeoCertificate != null)
            {
                WizardContext context = new WizardContext();
                // Several routes can share a tax code. For example, routes with codes A, A and B
                // yield two codes. The sequence is deferred and is stored as is.
                var departmentCodes = from r in _currentConnection.Routes
                    select r.TaxCode;
                var deps = departmentCodes.Distinct();
                context.AddItem(IonOnlineParamNames.TaxDepartmentsCodesCollection.ToStringValue(), deps);
                context.AddItem(IonOnlineParamNames.ConnectionCertThumbprint.ToStringValue(),
                                _currentConnection.CeoCertificate.Thumbprint);
                context.AddItem(IonOnlineParamNames.Connection.ToStringValue(), _currentConnection);
                // The context is stored in the module environment before any navigation request is
                // made.
                _environment.AddParameter(ModuleEnvironmentParams.IonOnlineWizardContext, context);
                // OnNavigatedTo reactivates this region when this view is shown again.
                _regionManager.DeactivateRegion("inf:ReportingConnectionsNavigationRegion");

                _regionManager.RequestNavigate("inf:REPORTING_MANAGEMENT_REGION",
                                               ViewNames.IonOnlineWizardView);
                _regionManager.RequestNavigate("inf:ReportingContentPanelRegion",
                                               ViewNames.GreetingView);
            }
            else
                ErrorUserRequest.Raise(Text.CertificateIsEmpty);
        }

        private bool CanHandleOpenDocument(IIonOnlineReport arg)
        {
            // Always true, so opening a document is never disabled, not even for archived
            // companies.
            return true;
        }

        private void HandleOpenDocument(IIonOnlineReport obj)
        {
            try
            {
                // пометка прочитанного документа
                if(!obj.Viewed)
                {
                    // The counter is decremented before the scope opens and outside it, unlike in
                    // Remove, so it is not part of the saved transaction.
                    _reportingStatistic.DecrementCounter(_currentConnection.Company, null, CounterType.OnlineNotViewedCounter);
                    using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                    {
                        obj.Viewed = true;
                        _dalFacade.Repositories.IonOnlineReportRepository.Save(obj);
                        scope.Commit();
                    }
                }

                // For a name such as "act.xml", this gives the name "act", and Path.GetExtension
                // gives ".xml", on which SubstringAfter(".") is applied.
                string name = Path.GetFileNameWithoutExtension(obj.Name);
                string ext = Path.GetExtension(obj.Name).SubstringAfter(".");
                _externalHelper.CreateAndOpenTemp(name, ext, obj.Content.ReadAllBytes());
                // сбрасывает позицию потока содержимого документа
                obj.Content.Position = 0;
            }
            catch (Exception ex)
            {
                // Failures are only logged. The user gets no dialog.
                _logger.Log(ex.Message, Microsoft.Practices.Prism.Logging.Category.Exception, Priority.High);
            }
        }

        private void HandleRemoveDocument(IIonOnlineReport obj)
        {
            // The report is not deleted here. Remove runs only when the user confirms through the
            // OK command.
            UserRequest.Raise(obj, CommandInfo.GetInfo<IIonOnlineReport>("utility:OKCommand", Remove));
        }

        /// <summary>
        /// The delete and, for a report not yet viewed, the counter decrement commit together in
        /// one scope. Reports is reassigned rather than mutated, so the list and ReportsIsEmpty are
        /// notified.
        /// </summary>
        private void Remove(IIonOnlineReport obj)
        {
            using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
            {
                _dalFacade.Repositories.IonOnlineReportRepository.Delete(obj);
                if(!obj.Viewed)
                    _reportingStatistic.DecrementCounter(_currentConnection.Company, null, 
                        CounterType.OnlineNotViewedCounter);

                scope.Commit();
            }

            // The filter keeps every report whose Identifier differs, so any entry with the same
            // identifier disappears. The new value is a deferred query over the previous sequence.
            Reports = Reports.Where(r => r.Identifier != obj.Identifier);
            // уведомляем левый блок, чтобы он обновил свои счетчики
            _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(obj.Connection);
        }


        #region Event subscribe

        private void SubscribeEvents()
        {
            // Because KeepAlive is true, this one subscription serves every later show request.
            _eventAggregator.GetEvent<ShowIonOnlineDocumentsEvent>().Subscribe(HandleShowIonOnlineDocumentsEvent);
        }

        private void HandleShowIonOnlineDocumentsEvent(ShowIonOnlineDocumentsEvent eventArg)
        {
            // This connection is used afterwards by the commands, the counter decrements and the
            // wizard context.
            _currentConnection = eventArg.TargetConnection;

            NavigationPathInfo = new NavigationPathInfo(
                string.Format("{0}/{1}", _currentConnection.Company.TitleWithComment, RelativeNavigationPath)
                );

            // The scope is never committed. It only wraps the read, and ToList runs the query
            // while the scope is still open.
            using(_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
            {
                var queryParam = new TaxIonOnlineQueryParam
                    {
                        RelatedConnectionsIdentifiers = new List<string>{_currentConnection.Identifier.ToString()}
                    };

                this.Reports = _dalFacade.Repositories.IonOnlineReportRepository.Query(queryParam).ToList();
            }
        }

        #endregion
    }
}
