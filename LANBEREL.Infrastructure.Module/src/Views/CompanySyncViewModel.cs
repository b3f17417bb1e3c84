/*
 * Builds a company from the sync service using the entered identifier and the chosen certificate,
 * then opens it for editing. DoSync checks both inputs and runs the sync inside RunBusy. It passes
 * a callback that puts each view the service hands back into a freshly created host dialog. On
 * success, UI-thread work publishes the finished company, navigates to the edit page and publishes
 * an edit event marked as a synchronization. On failure the error is logged and shown in
 * ErrorDialog.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Creates a company from the sync service by its identifier and the chosen certificate, then
    /// opens it for editing.
    /// </summary>
    internal class CompanySyncViewModel : DelayBusyViewModel, ICompanySyncViewModel
    {
        #region Fields

        /// <summary>
        /// Backing field for SyncIdentifier; DoSync reads it through the property and passes it to
        /// the sync service.
        /// </summary>
        protected string _syncIdentifier;

        /// <summary>
        /// Used only once, in SetupViewModel, to create CertificateBox.
        /// </summary>
        protected ICertificateBoxFactory _certBoxFactory;
        protected ISyncService _syncService;

        protected IRegionManager _regionManager;
        protected IEventAggregator _eventAggregator;

        protected IApplicationState _appState;
        /// <summary>
        /// Produces a new host each time the sync service invokes the view callback in DoSync.
        /// </summary>
        protected IHostContentFactory _hostFactory;

        private readonly ILoggerFacade _logger;

        #endregion

        /// <summary>
        /// All fields are assigned before SetupViewModel runs, because SetupViewModel calls
        /// _certBoxFactory; calling it earlier would hit a null factory.
        /// </summary>
        public CompanySyncViewModel(ICertificateBoxFactory certBoxFactory, ISyncService syncService,
                                    IRegionManager regionManager, IEventAggregator eventAggregator,
                                    IApplicationState appState, IHostContentFactory hostFactory, ILoggerFacade logger)
        {
            _certBoxFactory = certBoxFactory;
            _syncService = syncService;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _appState = appState;
            _hostFactory = hostFactory;
            _logger = logger;

            SetupViewModel();
        }

        #region Properties

        /// <summary>
        /// A null or empty value makes DoSync show the identifier error instead of syncing.
        /// </summary>
        public string SyncIdentifier
        {
            get { return _syncIdentifier; }
            set
            {
                _syncIdentifier = value;
                RaisePropertyChanged(() => SyncIdentifier);
            }
        }
        
        /// <summary>
        /// Its Certificate is checked for null in DoSync and then handed to the sync service.
        /// </summary>
        public ICertificateBoxViewModel CertificateBox { get; protected set; }

        public UserDialogRequest ErrorDialog { get; protected set; }

        /// <summary>
        /// Raised with a new host every time the sync service passes a view to the callback.
        /// </summary>
        public CanCloseUserDialogRequestt ChooseSyncDialogRequest { get; protected set; }

        #endregion

        /// <summary>
        /// Creates the dialog requests and the certificate box before the commands, so DoSync never
        /// finds them null.
        /// </summary>
        protected void SetupViewModel()
        {
            ErrorDialog = new UserDialogRequest();
            ChooseSyncDialogRequest = new CanCloseUserDialogRequestt();

            CertificateBox = _certBoxFactory.CreateCertificateBox();
            ConfigureCommands();
        }

        protected void ConfigureCommands()
        {
            // GoNext has no can-execute check, so the button stays enabled and DoSync validates
            // the inputs itself.
            _commands["GoNext"] = new DelegateCommand(DoSync);
        }

        protected void DoSync()
        {
            // The identifier is checked first, then the certificate, so only the first missing
            // input is reported.
            if (!string.IsNullOrEmpty(SyncIdentifier))
            {
                if (CertificateBox.Certificate != null)
                {
                    // The sync runs inside RunBusy; UI work is sent back through
                    // UIThreadDispatcher.
                    RunBusy(() => 
                                {
                                    try
                                    {
                                        // The callback may run several times, once for each view
                                        // the service supplies. Each run creates a host, raises
                                        // the dialog with it and adds the view to that host's
                                        // region.
                                        ICompany company = _syncService.CreateCompanyFromSyncService(SyncIdentifier, CertificateBox.Certificate,
                                            new ProgressReportBackground(), view =>
                                            {
                                                var host = _hostFactory.CreateHost();
                                                ChooseSyncDialogRequest.Raise(host);
                                                // The view goes into the region named by this host,
                                                // so each dialog holds only its own view.
                                                _regionManager.AddToRegion(host.RegionName, view);
                                            });

                                        // Показ формы для редактирования синхронизированной компании
                                        UIThreadDispatcher.Instance.Invoke(() =>
                                        {
                                            // The order matters: the finished company is
                                            // published, then the edit page is opened, then it is
                                            // handed to the edit view marked as a synchronization.
                                            _eventAggregator.GetEvent<CompanyEditCompleteEvent>().Publish(new CompanyEditCompleteEventArgs(company, WorkMode.Edit));

                                            // Opens the edit page in the companies region before
                                            // the edit event is published below.
                                            _regionManager.RequestNavigate("inf:CompaniespageRegion", ViewNames.EditCompanyView);

                                            _eventAggregator.GetEvent<CompanyEditEvent>().Publish(new CompositCompanyAndModulEventArgs()
                                            {
                                                Company = company,
                                                IsSynchronization = true
                                            });

                                        }, priority: System.Windows.Threading.DispatcherPriority.Normal);
                                    }
                                    catch (Exception ex)
                                    {
                                        // On failure the full message is logged, but only
                                        // ex.Message is shown to the user.
                                        _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);

                                        // The error dialog is raised through the UI dispatcher
                                        // because this catch block runs inside the RunBusy action.
                                        UIThreadDispatcher.Instance.Invoke(() =>
                                        {
                                            // For example, a failure with message "timeout" shows
                                            // "Ошибка синхронизации: timeout".
                                            ErrorDialog.Raise(string.Format("Ошибка синхронизации: {0}", ex.Message));
                                        }, priority: System.Windows.Threading.DispatcherPriority.Normal);

                                        // The busy state is cleared here only on failure.
                                        IsBusy = false;
                                    }
                                });
                }
                else
                {
                    // Reached only when the identifier is filled but no certificate is selected.
                    ErrorDialog.Raise("Необходимо выбрать сертификат!");
                }
            }
            else
            {
                // An empty identifier is reported even if no certificate is chosen either, since
                // the certificate is never checked in this branch.
                ErrorDialog.Raise("Необходимо заполнить идентификатор!");
            }
        }                
    }
}
