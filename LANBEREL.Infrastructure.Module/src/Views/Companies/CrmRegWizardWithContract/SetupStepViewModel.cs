/*
 * Runs the setup step of a certificate registration wizard, from the issued .cer files to a new or
 * edited company. A Setup StepEvent stores the shared WizardContext and derives flags from the
 * .cer files in the registration directory. GoNext starts a background chain that installs those
 * certificates, signs the contract documents, uploads them to a signing service and packs
 * documents.zip. It then switches to the UI thread, where CreateCompany either finishes an edited
 * company or runs a company import through a progress view. After the view closes, the code may
 * offer server self-registration or open the company editor. Flags skip stages that already
 * finished, and leaving the view cancels the token checked between stages.
 */
using TORDALOR.Crypto;
using TORDALOR.UpdateServiceProxy;
using TORDALOR.Utility.Common.Archiving;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.Interface.Wizard;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.InfrastructureSyncServiceProxy.InfrastructureSyncService;
using LANBEREL.PrintDocuments;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using SPSClientServiceProxy.SPSClientServiceReference;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;

using File = System.IO.File;
using Path = System.IO.Path;
using Directory = System.IO.Directory;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.Utility.Misc;
using LANBEREL.Repository.Enums;
using System.IO;
using LANBEREL.Utility.Extensions;
using LANBEREL.Infrastructure.DAL;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// The region view model behind the setup step. Its state lives only as long as one view
    /// instance, because KeepAlive is false.
    /// </summary>
    public class SetupStepViewModel : WithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Creates the info service proxy used by CanUserRegistrateNewCompanyOnServer and the SPS
        /// client proxy used by SignAndSend.
        /// </summary>
        private IWcfFactory _wcfFactory;
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private readonly IInfrastructureActivitiesSet _infrastructureActivities;
        private readonly IApplicationSettingsService _settingsService;
        private readonly IApplicationState _appState;
        private readonly ICompanyImporter _companyImporter;
        private readonly IHostContentFactory _hostFactory;
        private readonly IInfrastructureDalFacade _dalFacade;
        private readonly IInfrastructureUoWService _uowService;
        private readonly IArchiver _archiver;
        private readonly ILoggerFacade _logger;
        private readonly IDispatcherService _dispatcherService;
        /// <summary>
        /// One token source for the whole instance. OnNavigatedFrom cancels it, and it is never
        /// recreated. GoNext checks it between stages, and SignAndSend checks it once more before
        /// the upload.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();


        /// <summary>
        /// Raised on the UI thread from the import activity's callback, with a freshly created host
        /// whose region name is handed back to the activity.
        /// </summary>
        public CanCloseUserDialogRequestt SelectAbonentRequest { get; } = new CanCloseUserDialogRequestt();

        /// <summary>
        /// Only stores dependencies and creates the dialog request objects. _context stays null
        /// until a Setup StepEvent arrives through the subscription made here, and every command
        /// reads _context.
        /// </summary>
        public SetupStepViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IInfrastructureActivitiesSet infrastructureActivities, IApplicationSettingsService settingsService, IApplicationState appState, ICompanyImporter companyImporter, IHostContentFactory hostFactory, IWcfFactory wcfFactory, IInfrastructureDalFacade dalFacade, IInfrastructureUoWService uowService, IArchiver archiver, ILoggerFacade logger, IDispatcherService dispatcherService)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _infrastructureActivities = infrastructureActivities;
            _settingsService = settingsService;
            _appState = appState;
            _companyImporter = companyImporter;
            _hostFactory = hostFactory;
            _wcfFactory = wcfFactory;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _archiver = archiver;
            _logger = logger;
            _dispatcherService = dispatcherService;
            ProgressReportRequest = new CanCloseUserDialogRequestt();
            EditCompanyDialog = new CanCloseUserDialogRequestt();
            ConfirmDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();

            ConfigureCommands();
            SubscribeEvents();
        }

        #region INavigationAware Members

        /// <summary>
        /// Navigation away is always allowed; the work in progress is stopped through
        /// OnNavigatedFrom instead.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// Returning true lets Prism reuse this existing instance for any navigation request to
        /// this view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Cancels only at the next check. A stage that is already running (installation,
            // signing, upload) runs to its end or to its own check.
            _cancellationTokenSource.Cancel();
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        #endregion

        #region IRegionMemberLifetime Members

        /// <summary>
        /// False makes Prism remove the view from the region after navigating away, so a cancelled
        /// instance and its done-flags are not reused.
        /// </summary>
        public bool KeepAlive
        {
            get
            {
                return false;
            }
        }

        # endregion

        /// <summary>
        /// Set to true on the UI thread in GoNext and back to false through the dispatcher when the
        /// task ends.
        /// </summary>
        private volatile bool _isBussy = false;

        /// <summary>
        /// Each of the three commands has !IsBusy as its CanExecute, so they stay disabled while
        /// the background chain runs.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _isBussy;
            }
            private set
            {
                _isBussy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Получает/задает состояние необходимости установки личного сертификата.
        /// </summary>
        private bool _needManagerCertificate = false;
        /// <summary>
        /// Copied from the context item "NeedManagerCertificate" each time the Setup step event
        /// arrives.
        /// </summary>
        public bool NeedManagerCertificate
        {
            get
            {
                return _needManagerCertificate;
            }
            set
            {
                _needManagerCertificate = value;
                RaisePropertyChanged(() => NeedManagerCertificate);
            }
        }

        /// <summary>
        /// True when any .cer file in the registration directory matches a signer request by name,
        /// as IsSignerCert decides. It is raised by hand because the auto-property sends no
        /// notification.
        /// </summary>
        public bool IsSelfSigner
        {
            get;
            private set;
        }

        /// <summary>
        /// Raised in CreateCompany with a new host; the progress report view is then navigated into
        /// that host's region.
        /// </summary>
        public CanCloseUserDialogRequestt ProgressReportRequest { get; private set; }

        public CanCloseUserDialogRequestt EditCompanyDialog { get; private set; }

        public UserDialogRequest ErrorDialog { get; private set; }

        public UserDialogRequest ConfirmDialog { get; private set; }

        public UserDialogRequest InfoDialog { get; private set; }

        /// <summary>
        /// These three flags are set only as the last statement of their stage. A stage that threw
        /// runs again on the next GoNext, while finished stages are skipped.
        /// </summary>
        private bool _certificatesInstalled = false;
        private bool _licenseInstalled = false;
        private bool _signedAndSended = false;
        /// <summary>
        /// The shared wizard state. The keys read here are NeedManagerCertificate, HostRegionName,
        /// Mode, EditedCompany and OnCompleteAction.
        /// </summary>
        private LANBEREL.Infrastructure.Interface.Wizard.WizardContext _context = null;
        /// <summary>
        /// Written by OnImportCompleted and read only in the AfterProgressViewClosed callback built
        /// by CreateCompany.
        /// </summary>
        private CompositCompanyAndModulEventArgs _afterImportReceivedArgs;
        /// <summary>
        /// Path of documents.zip, set near the end of SignAndSend. CreateCompany shows it as the
        /// link content, and AddCertHistory stores the file's bytes.
        /// </summary>
        private string _linkFileName;
        private ImportCompanyStatus _companyImportStatus;

        private void SubscribeEvents()
        {
            // Every StepEvent reaches this handler, but only Setup payloads change state. Each
            // entry into the step reloads the context and rereads the .cer files, so IsSelfSigner
            // reflects the files present at that moment.
            _eventAggregator.GetEvent<StepEvent>().Subscribe((s) =>
            {
                if (s.Type != StepType.Setup)
                {
                    return;
                }

                _context = s.Context;
                NeedManagerCertificate = _context.GetItem<bool>("NeedManagerCertificate");

                var certificates = GetCertificates();
                var certificatesRequests = new CertificatesRequests(true);

                IsSelfSigner = certificates.Any(c => IsSignerCert(c, certificatesRequests));
                RaisePropertyChanged(() => IsSelfSigner);
            });
        }

        /// <summary>
        /// Each command is wrapped with the same !IsBusy condition, so none of them can start while
        /// GoNext's task is running.
        /// </summary>
        private void ConfigureCommands()
        {
            _commands["GoPrev"] = new AutoCanExecuteCommandWrapper(
             new DelegateCommand(GoPrev, () => !IsBusy)
            );

            _commands["GoNext"] = new AutoCanExecuteCommandWrapper(
             new DelegateCommand(GoNext, () => !IsBusy)
            );

            _commands["Cancel"] = new AutoCanExecuteCommandWrapper(
            new DelegateCommand(CloseWizard, () => !IsBusy)
           );

        }

        private void CloseWizard()
        {
            // Publishes CloseEvent carrying the HostRegionName item from the shared context.
            _eventAggregator.GetEvent<CloseEvent>().Publish(_context.GetItem<string>("HostRegionName"));
        }

        private void GoPrev()
        {
            // Goes back to the print step and passes the same context, so data gathered in earlier
            // steps carries back with it.
            _regionManager.RequestNavigate("inf:CrmRegWizardRegion", ViewNames.CrmRegWizardWithContract_PrintStepView);
            _eventAggregator.GetEvent<StepEvent>().Publish(new StepEvent.Payload(StepType.Print, _context));
        }

        private void GoNext()
        {
            try
            {
                // Set on the UI thread before the task starts, so the commands are disabled at
                // once.
                IsBusy = true;
                var ct = _cancellationTokenSource.Token;
                // Order matters: SignAndSend reads key provider data from the CurrentUser "My"
                // store by thumbprint, which InstallCertificates fills first. CreateCompany needs
                // the documents.zip path that SignAndSend sets.
                Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var certificates = GetCertificates();
                            ct.ThrowIfCancellationRequested();
                            InstallCertificates(certificates);
                            ct.ThrowIfCancellationRequested();
                            InstallTORDALORLicense();
                            ct.ThrowIfCancellationRequested();
                            SignAndSend(certificates);
                            ct.ThrowIfCancellationRequested();

                            // CreateCompany is marshalled to the UI thread because it raises
                            // dialogs, creates hosts and navigates regions.
                            UIThreadDispatcher.Instance.Invoke(new Action(() =>
                            {
                                CreateCompany();
                            }), new object[0]);
                        }
                        catch (AggregateException ex)
                        {
                            // Errors from the chain are published as ErrorEvent text. An
                            // OperationCanceledException from a token check lands in the general
                            // catch below and is reported the same way.
                            _eventAggregator.GetEvent<ErrorEvent>().Publish(ex.FullMessage());
                        }
                        catch (Exception ex)
                        {
                            _eventAggregator.GetEvent<ErrorEvent>().Publish(ex.FullMessage());
                        }
                        finally
                        {
                            // Runs on every outcome, so the commands are enabled again after both
                            // success and error.
                            ThreadExtensions.Invoke(UIThreadDispatcher.Instance, new Action(() =>
                            {
                                IsBusy = false;
                            }), System.Windows.Threading.DispatcherPriority.Normal);
                        }
                    }, ct);
            }
            catch (Exception ex)
            {
                // Covers only failures while starting the task; exceptions inside the task are
                // handled by the inner catches.
                _eventAggregator.GetEvent<ErrorEvent>().Publish(ex.FullMessage());
            }
        }

        private void CreateCompany()
        {
            // The signer's .cer file in the registration directory defines the company. If no file
            // matches a signer request, the first file returned by Directory.GetFiles is used.
            var certPath = Directory.GetFiles(Helper.RegDirPath, "*.cer");
            // Throwing here happens inside the UI-thread call from GoNext.
            if (certPath.Length < 1)
            {
                throw new InvalidOperationException("Сертификат для создания компании не найден.");
            }
            var signerRequests = new CertificatesRequests(true);
            // Each path is loaded as an X509Certificate2 and tested against a fresh set of signer
            // requests.
            var certificate = certPath.Select(p => new System.Security.Cryptography.X509Certificates.X509Certificate2(p)).FirstOrDefault(c => IsSignerCert(c, signerRequests))
                ?? new System.Security.Cryptography.X509Certificates.X509Certificate2(certPath[0]);

            if (certificate == null)
            {
                return;
            }

            // In edit mode no import runs. The certificate is recorded in the edited company's
            // history and passed to the context's OnCompleteAction, and then the wizard closes.
            if (_context.GetItem<ReleaseCertMode>("Mode") == ReleaseCertMode.EditCompany)
            {
                var editedCompany = _context.GetItem<ICompany>("EditedCompany");
                AddCertHistory(editedCompany, certificate);
                _context.GetItem<Action<System.Security.Cryptography.X509Certificates.X509Certificate2>>("OnCompleteAction")(certificate);
                CloseWizard();
                return;
            }

            // The host is raised to the view first, and then the progress report view is navigated
            // into that host's region.
            var host = _hostFactory.CreateHost();
            ProgressReportRequest.Raise(host);

            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
            // Maps each activity to a follow-up action; the import activity here has none (null).
            var activities = new Dictionary<IActivity, Action>();

            // The import activity gets the importer, the certificate and OnImportCompleted as its
            // result callback. The last lambda creates a second host on the UI thread for abonent
            // selection and returns that host's region name.
            activities.Add(_infrastructureActivities.GetCompanyImportActivity(_companyImporter, certificate, OnImportCompleted,
             () =>
             {
                 string regionName = null;
                 _dispatcherService.ExecuteInUIThread(() =>
                 {
                     var abonentHost = _hostFactory.CreateHost();
                     SelectAbonentRequest.Raise(abonentHost);
                     regionName = abonentHost.RegionName;

                 });
                 return regionName;
             }), null);



            // Builds the link shown in the progress view, offering documents.zip (the
            // _linkFileName path) for saving.
            string headerText = "Сохранить zip-архив с документами";

            var linkResult = new LinkData();
            linkResult.Header = headerText;
            linkResult.Content = _linkFileName;

            // Starts the activities with progress, success and error texts.
            // AfterProgressViewClosed runs once the progress view closes and uses the status and
            // args that OnImportCompleted stored.
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().
                         Publish(new ActivityRunReportingEventArg(
                             Text.GettingCompanyParameters,
                             Text.GotParameters,
                             Text.GettingCompanyParametersError1,
                             activities,
                             linkResult)
                         {
                             AfterProgressViewClosed = () =>
                             {
                                 // Only a successful import with result args continues. With
                                 // IncorrectCertificate, for example, nothing here runs and the
                                 // wizard stays open.
                                 if (_companyImportStatus == ImportCompanyStatus.Success && _afterImportReceivedArgs.IsNotNull())
                                 {
                                     switch (_companyImportStatus)
                                     {
                                         case ImportCompanyStatus.Success:
                                             {
                                                 if (_companyImportStatus == ImportCompanyStatus.Success &&
                                                     _afterImportReceivedArgs.IsNotNull())
                                                 {
                                                     AddCertHistory(_afterImportReceivedArgs.Company, certificate);

                                                     // Offers self-registration only when the company is
                                                     // not in representative mode and the info service
                                                     // reports free registration for the thumbprint.
                                                     // Otherwise the imported data opens directly in the
                                                     // company editor.
                                                     if (_afterImportReceivedArgs.RepresentativeMode != RepresentativeModeEnum.Representative &&
                                                         CanUserRegistrateNewCompanyOnServer(certificate))
                                                     {
                                                         RegistrateNewCompanyOnServer(certificate, _afterImportReceivedArgs);
                                                     }
                                                     else
                                                     {
                                                         ImportCompanyWithConnections();
                                                     }
                                                 }
                                                 break;
                                             }
                                         case ImportCompanyStatus.IncorrectCertificate:
                                         case ImportCompanyStatus.AbonentNotConnected:
                                         case ImportCompanyStatus.EmptyResponse:
                                             break;
                                     }

                                     // Reached after either branch of a successful import, so the
                                     // wizard closes after an edit flow or a confirm dialog has
                                     // been started.
                                     CloseWizard();
                                 }
                             }
                         });
        }

        /// <summary>
        /// Adds a history record only when both arguments are non-null and documents.zip exists.
        /// The record stores the archive bytes, the local time and the name taken from the
        /// certificate subject; otherwise nothing happens.
        /// </summary>
        private void AddCertHistory(ICompany company, System.Security.Cryptography.X509Certificates.X509Certificate2 certificate)
        {
            if (company != null && certificate != null)
            {
                if (!string.IsNullOrEmpty(_linkFileName) && System.IO.File.Exists(_linkFileName))
                {
                    ICompanyCertificatesHistoryRecord record = company.AddCertificatesHistory(System.IO.File.ReadAllBytes(_linkFileName));
                    record.IssueDate = DateTime.Now;
                    record.NameFromCertificate = TORDALOR.Crypto.Helper.GetFioFromNameComponent(certificate.Subject);

                }
            }
        }

        private void ImportCompanyWithConnections()
        {
            // Marks the result as an import and attaches CRM data when the importer has it. It
            // then opens the editor and publishes the args, followed by CompanyImportedEvent with
            // the company.
            _afterImportReceivedArgs.IsImport = true;

            if (_companyImporter.CompanyDataFromCRM != null)
            {
                _afterImportReceivedArgs.CompanyData = _companyImporter.CompanyDataFromCRM;
            }
            _regionManager.RequestNavigate("inf:CompaniespageRegion", ViewNames.EditCompanyView);
            _eventAggregator.GetEvent<CompanyEditEvent>().Publish(_afterImportReceivedArgs);
            _eventAggregator.GetEvent<CompanyImportedEvent>().Publish(_afterImportReceivedArgs.Company);
        }

        private void RegistrateNewCompanyOnServer(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate, CompositCompanyAndModulEventArgs importArgs)
        {
            // Without an INN in the certificate, it returns with no dialog and no navigation.
            var inn = TORDALOR.Crypto.Helper.GetInnFromCertificate(certificate);
            if (inn.IsNullEmptyOrWhiteSpace())
            {
                return;
            }

            // Cancel does nothing. OK runs the additional checks and, if they pass, opens the
            // editor in self-registration mode.
            var cancelCommand = CommandInfo.GetInfo("utility:CancelCommand", () => { });
            var okCommand = CommandInfo.GetInfo("utility:OKCommand", () =>
            {
                // IsImport is true only when CRM data exists and has connection data. For example,
                // CRM data with HasConnectionData false gives IsImport false, though CompanyData
                // is still attached.
                if (IsAdditionalCheckSuccess(certificate))
                {
                    importArgs.IsSelfRegistration = true;
                    importArgs.Company.CeoCertificate = certificate;

                    if (_companyImporter.CompanyDataFromCRM != null && _companyImporter.CompanyDataFromCRM.HasConnectionData)
                    {
                        importArgs.IsImport = true;
                    }
                    else
                    {
                        importArgs.IsImport = false;
                    }

                    if (_companyImporter.CompanyDataFromCRM != null)
                    {
                        importArgs.CompanyData = _companyImporter.CompanyDataFromCRM;
                    }

                    _regionManager.RequestNavigate("inf:CompaniespageRegion", ViewNames.EditCompanyView);
                    _eventAggregator.GetEvent<CompanyEditEvent>().Publish(importArgs);
                }
            });

            ConfirmDialog.Raise(cancelCommand, okCommand);
        }
 
        /// <summary>
        /// Asks the info service, configured with main and alternative host/port settings, whether
        /// the certificate thumbprint may register for free. Any exception, including a failure to
        /// connect, yields false, which sends the caller to the plain import branch.
        /// </summary>
        private bool CanUserRegistrateNewCompanyOnServer(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate)
        {
            bool result = false;
            string ip = _settingsService.GetSetting<string>("inf:SosServerHost");
            int port = _settingsService.GetSetting<int>("inf:SosServerPort");
            var ipAlt = _settingsService.GetSetting<string>("inf:SosServerAlternativeHost");
            int portAlt = _settingsService.GetSetting<int>("inf:SosServerAlternativePort");
            using (var serviceInfo = _wcfFactory.CreateInfoServiceProxy(ip, port, ipAlt, portAlt))
            {
                try
                {
                    serviceInfo.Proxy.Open();
                    result = serviceInfo.Proxy.IsFreeAbonentRegistration(certificate.Thumbprint);
                }
                catch (Exception)
                {
                    result = false;
                }
            }
            return result;
        }
 
        /// <summary>
        /// Runs three checks in order: an INN is present, no non-archived local company has that
        /// INN (info dialog otherwise), and the CRM data has a tax identifier (error dialog
        /// otherwise). It stops at the first failure.
        /// </summary>
        private bool IsAdditionalCheckSuccess(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate)
        {
            bool result = false;

            var inn = TORDALOR.Crypto.Helper.GetInnFromCertificate(certificate);
            if (inn.IsNullEmptyOrWhiteSpace())
            {
                return false;
            }
            result = GetIsNotDuplicateInnCompany(inn);
            if (!result)
            {
                this.InfoDialog.Raise("Компания с данным ИНН уже существует в вашей БД." + Environment.NewLine +
                    "Вы можете отредактировать параметры уже существующей компании." + Environment.NewLine +
                    "При возникновении вопросов, пожалуйста, обратитесь в службу поддержки");
                return result;
            }
            // Missing CRM data is treated as a missing tax identifier.
            result = this._companyImporter.CompanyDataFromCRM != null && !this._companyImporter.CompanyDataFromCRM.TaxIdentifier.IsNullEmptyOrWhiteSpace();
            if (!result)
            {
                this.ErrorDialog.Raise("Не удалось получить идентификатор абонента для ФНС. Обратитесь в службу поддержки.");
            }

            return result;
        }

        private bool GetIsNotDuplicateInnCompany(string inn)
        {
            // Runs the count outside a unit of work. Only non-archived companies are counted, so
            // an archived company with the same INN does not block registration.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.NoUow))
            {
                return _dalFacade.Repositories.CompaniesRepository.QueryCount(new CompanyQueryParam()
                {
                    Inn = inn,
                    IsArchive = false

                }) == 0;
            }
        }

        /// <summary>
        /// Requires exactly one certificate per request. Each certificate is matched to a request
        /// through the container name derived from its base64 data, then installed into that
        /// container with the request's PIN and into the CurrentUser store. Its pending entry is
        /// removed from the "Request" store. If anything in that path throws, or no request
        /// matches, Enroller.InstallCertificate is used instead.
        /// </summary>
        private void InstallCertificates(IEnumerable<System.Security.Cryptography.X509Certificates.X509Certificate2> certificates)
        {
            if (this._certificatesInstalled)
            {
                return;
            }

            var requests = new CertificatesRequests(true);

            if (certificates.Count() != requests.Requests.Count)
            {
                throw new Exception("Количество полученных сертификатов не соответствует количеству переданных запросов.");
            }

            foreach (var cert in certificates)
            {
                var certBase64 = Convert.ToBase64String(cert.RawData);

                try
                {
                    var request = RTEnrollUtils.GetContainerFromRequest(certBase64);

                    // Stays false when no request's container matches; the throw below then routes
                    // this certificate to the fallback installer.
                    bool isCurrentCert = false;
                    foreach (var r in requests.Requests)
                    {
                        if (r.Container.Contains(request))
                        {
                            RTEnrollUtils.InstallCertificateInContainer(certBase64,
                                        r.Requisite.UserPIN,
                                        request);
                            TORDALOR.Crypto.CertificateHelper.InstallCertificateInStore(cert, System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
                            isCurrentCert = true;
                            try
                            {
                                // Failures to open the key are ignored, so the installation still
                                // counts as done.
                                RTEnrollUtils.OpenKey(r.Container, r.Requisite.UserPIN);
                            }
                            catch
                            {
                            }

                            // Removes only the first entry in the "Request" store whose public key
                            // string equals this certificate's.
                            var store = new System.Security.Cryptography.X509Certificates.X509Store("Request", System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
                            try
                            {
                                store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadWrite);
                                foreach (var certIterator in store.Certificates)
                                {
                                    if (certIterator.GetPublicKeyString() == cert.GetPublicKeyString())
                                    {
                                        store.Remove(certIterator);
                                        break;
                                    }
                                }
                            }
                            finally
                            {
                                store.Close();
                            }
                            break;
                        }
                    }
                    if (!isCurrentCert)
                    {
                        throw new Exception();
                    }
                }
                catch 
                {
                    // The fallback receives the same base64 of the raw certificate data.
                    TORDALOR.Crypto.Enroller.InstallCertificate(Convert.ToBase64String(cert.RawData));
                }
            }
            // Reached only when every certificate went through one of the two install paths.
            this._certificatesInstalled = true;
        }

        private void InstallTORDALORLicense()
        {
            if (_licenseInstalled)
            {
                return;
            }

            _licenseInstalled = true;
        }

        private void SignAndSend(IEnumerable<System.Security.Cryptography.X509Certificates.X509Certificate2> certificates)
        {
            if (_signedAndSended)
            {
                return;
            }

            // contract.html and cert.html are required; formalnote.html is optional and handled
            // below.
            if (!File.Exists(Helper.FullPath(@"contract.html")))
            {
                throw new InvalidOperationException("Не найден договор.");
            }

            if (!File.Exists(Helper.FullPath(@"cert.html")))
            {
                throw new InvalidOperationException("Не найден сертификат.");
            }

            var requests = new CertificatesRequests(true);

            // Checked again here because this stage also runs when installation was skipped as
            // already done.
            if (certificates.Count() != requests.Requests.Count)
            {
                throw new Exception("Количество полученных сертификатов не соответствует количеству переданных запросов.");
            }


            System.Security.Cryptography.X509Certificates.X509Certificate2 signer = null;
            _logger.Log($"Сертификатов {certificates.Count()}", Category.Info, Priority.Medium);
            // Copies the key provider info from the store copy, found by thumbprint, onto the
            // certificate loaded from file, so it can reach its private key for signing. If
            // several certificates match a signer request, the last one wins.
            foreach (var c in certificates)
            {
                var info = TORDALOR.Crypto.Key.GetCRYPT_KEY_PROV_INFO(c.Thumbprint, "My", System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
                TORDALOR.Crypto.Key.SetCRYPT_KEY_PROV_INFO(c, info);
                if (IsSignerCert(c, requests))
                {
                    signer = c;
                }
            }

            // With no signer match, the contract is signed with the first certificate.
            var singleCert = signer ?? certificates.First();

            var contractSigPath = "contract.html.sig";

            using (var dataFile = new System.IO.FileStream(Helper.FullPath(@"contract.html"), FileMode.Open, FileAccess.Read))
            {
                using (var sigFile = new System.IO.FileStream(Helper.FullPath(contractSigPath), FileMode.Create))
                {
                    // Writes a detached signature file next to the contract; EndCertOnly puts only
                    // the signing certificate into the signature.
                    CMS.Sign(singleCert, dataFile, sigFile, true,
                                System.Security.Cryptography.X509Certificates.X509IncludeOption.EndCertOnly);
                }
            }

            var formanNoteSigPath = "formalnote.html.sig";

            var formanNote = Helper.FullPath(@"formalnote.html");
            // The formal note is signed only when the file exists and a real signer was found, not
            // the fallback certificate.
            var createFormalSigs = System.IO.File.Exists(formanNote) && signer != null;

            if (createFormalSigs)
            {
                using (var dataFile = new System.IO.FileStream(formanNote, FileMode.Open, FileAccess.Read))
                {
                    using (var sigFile = new System.IO.FileStream(Helper.FullPath(formanNoteSigPath), FileMode.Create))
                    {
                        CMS.Sign(signer, dataFile, sigFile, true,
                                    System.Security.Cryptography.X509Certificates.X509IncludeOption.EndCertOnly);
                    }
                }
            }


            var certSigPath = "cert.html.sig";

            using (var dataFile = new System.IO.FileStream(Helper.FullPath(@"cert.html"), FileMode.Open, FileAccess.Read))
            {
                using (var sigFile = new System.IO.FileStream(Helper.FullPath(certSigPath), FileMode.Create))
                {
                    // cert.html is signed with the whole certificate collection rather than a
                    // single signer.
                    CMS.Sign(new System.Security.Cryptography.X509Certificates.X509Certificate2Collection(certificates.ToArray()), dataFile, sigFile, true,
                                System.Security.Cryptography.X509Certificates.X509IncludeOption.EndCertOnly);
                }
            }


            // Sets SharpZipLib's entry-name code page to that of encoding 1251. This is a static,
            // process-wide setting.
            ICSharpCode.SharpZipLib.Zip.ZipStrings.CodePage = System.Text.Encoding.GetEncoding(1251).CodePage;
            var fastZip = new ICSharpCode.SharpZipLib.Zip.FastZip();

            if (createFormalSigs)
            {
                // The filter is a ';'-separated list of regular expressions, with no recursion.
                // For example, \\contract.html$ matches a path ending in \contract.html but not
                // contract.html.sig, which needs its own entry.
                fastZip.CreateZip(Helper.FullPath(@"signed.zip"), Helper.RegDirPath, false, $@"\\{"contract.html"}$;\\{contractSigPath}$;\\{"formalnote.html"}$;\\{formanNoteSigPath}$;\\{"cert.html"}$;\\{certSigPath}$;");
            }
            else
            {
                fastZip.CreateZip(Helper.FullPath(@"signed.zip"), Helper.RegDirPath, false, $@"\\{"contract.html"}$;\\{contractSigPath}$;\\{"cert.html"}$;\\{certSigPath}$;");
            }


            // This is the last cancellation point; once the upload starts, the stage runs to its
            // end.
            _cancellationTokenSource.Token.ThrowIfCancellationRequested();


            var ip = _settingsService.GetSetting<string>("inf:UpdateServerHost");
            var port = _settingsService.GetSetting<int>("inf:UpdateServerPort");
 

            _logger.Log("CreateTORDALORClientServiceProxy", Category.Info, Priority.Medium);
            using (var proxyClient = _wcfFactory.CreateSPSClientServiceProxy(ip, port))
            {
                // The response bytes go to signedResponse.zip. The stream is rewound to 0 because
                // writing left it at the end, and the archive is then unpacked into the same
                // directory.
                proxyClient.Proxy.Open();
                _logger.Log("Подписание документов", Category.Info, Priority.Medium);
                var signedResp = proxyClient.Proxy.SignDocuments(File.ReadAllBytes(Helper.FullPath(@"signed.zip")));

                using (var fs = System.IO.File.Create(Helper.FullPath(@"signedResponse.zip")))
                {
                    fs.Write(signedResp, 0, signedResp.Length);
                    fs.Position = 0;
                    _archiver.UnpackToDirectory(fs, Path.GetDirectoryName(Helper.FullPath(@"signedResponse.zip")), true);
                }
            }

            // documents.zip always holds contract.html and cert.html, plus formalnote.html when
            // present. Signature files are added only when a signer was found, and cert.html.sig
            // is never included.
            var fileList = new List<string>()
            {
                Helper.FullPath(@"contract.html"),
                Helper.FullPath(@"cert.html")
            };

            if (File.Exists(formanNote))
            {
                fileList.Add(Helper.FullPath(@"formalnote.html"));
            }

            if (signer != null)
            {
                fileList.Add(Helper.FullPath(@contractSigPath));
                if (File.Exists(formanNote))
                {
                    fileList.Add(Helper.FullPath(@formanNoteSigPath));
                }
            }

            // The path is set before the archive is written; its bytes are later read by
            // AddCertHistory.
            _linkFileName = Helper.FullPath("documents.zip");
            using (var fs = System.IO.File.Create(_linkFileName))
            {
                var result = _archiver.GetZip(fileList);
                // The copy length is the archive stream's Length cast to int.
                result.StreamCopyTo(fs, (int)result.Length);

            }

            // Set only after the upload and documents.zip have both succeeded.
            _signedAndSended = true;
        }

        /// <summary>
        /// Exact string comparison of the name part of the certificate subject with that of each
        /// signer request's subject. Double quotes are stripped only from the request side, so a
        /// request name wrapped in quotes still matches the same unquoted name in the certificate.
        /// </summary>
        private bool IsSignerCert(System.Security.Cryptography.X509Certificates.X509Certificate2 cert, CertificatesRequests certificatesRequests)
        {
            var fioInCert = TORDALOR.Crypto.Helper.GetFioFromNameComponent(cert.Subject);
            return certificatesRequests.Requests.Any(r => r.Requisite.IsSigner && fioInCert == TORDALOR.Crypto.Helper.GetFioFromNameComponent(r.Requisite.Subject).Replace("\"", ""));
        }

        /// <summary>
        /// Loads every .cer file in the registration directory. ToList makes the repeated Count and
        /// enumeration in callers reuse the same objects instead of reloading the files.
        /// </summary>
        private IEnumerable<System.Security.Cryptography.X509Certificates.X509Certificate2> GetCertificates()
        {
            var certPath = Directory.GetFiles(Helper.RegDirPath, "*.cer");
            return certPath.Select(path => new System.Security.Cryptography.X509Certificates.X509Certificate2(path)).ToList();
        }

        /// <summary>
        /// Result callback of the import activity; each call overwrites the status and args that
        /// AfterProgressViewClosed reads.
        /// </summary>
        private void OnImportCompleted(ImportCompanyStatus importStatus, CompositCompanyAndModulEventArgs CompositCompanyAndModuls)
        {
            _companyImportStatus = importStatus;
            _afterImportReceivedArgs = CompositCompanyAndModuls;
        }
    }
}
