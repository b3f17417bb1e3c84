/*
 * Runs the wizard step that signs and sends certificate requests to the update server. A
 * SendRequests StepEvent hands over the shared WizardContext, and ConfigureViewModel then asks the
 * server whether the contract uses remote issuance; if it does, the remote certificate is loaded
 * and its dates and subject are shown. GoNext freezes the UI and either signs with the manager
 * certificate from the context or opens a key-carrier dialog to pick one. SignAndSend CMS-signs
 * the printed documents when remote, then posts the requests on a background task, extracts the
 * returned zip and navigates to the print step on the UI thread. The freeze is lifted by the error
 * handlers, the task's finally block and NavigateNext.
 */
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using TORDALOR.Crypto;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.Interface.Wizard;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using StoreLocation = System.Security.Cryptography.X509Certificates.StoreLocation;
using Key = TORDALOR.Crypto.Key;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    public class SendRequestsStepViewModel : WithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        #region Private Fields

        private IEventAggregator _eventAggregator;
        private IRegionManager _regionManager;

        private IHostContentFactory _hostFactory;
        private IUnityContainer _container;
        private IApplicationSettingsService _settingsService;
        private IUIFreezeIndicator _freezeIndicator;
        private IWcfFactory _wcfFactory;

        /// <summary>
        /// Created once per instance and cancelled in OnNavigatedFrom, so a send task that has not
        /// started yet is skipped; a running task checks the token only at its start.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        private readonly IPdfService _pdfService;
        /// <summary>
        /// Backs IsBusy, which the GoPrev, GoNext and Cancel commands read as their can-execute
        /// condition.
        /// </summary>
        private volatile bool _isBussy;

        /// <summary>
        /// Shared wizard state, taken from each SendRequests StepEvent and passed on in the
        /// StepEvent for the next or previous step; it is null until that event arrives.
        /// </summary>
        private WizardContext _context;
        /// <summary>
        /// Read from the context in ConfigureViewModel; supplies the base64 printed documents, the
        /// contract and the remote certificate used for printing and signing.
        /// </summary>
        private CertificatesRequisites _certificatesRequisites;
        /// <summary>
        /// Set only when IsRemote is true; it signs the printed documents and the returned
        /// cert.html.
        /// </summary>
        private X509Certificate2 _remoteCert;
        #endregion

        #region Public Properties

        /// <summary>
        /// Raised from the background task through the UI dispatcher when the server returns no
        /// file.
        /// </summary>
        public UserDialogRequest InfoDialog { get; } = new UserDialogRequest();

        /// <summary>
        /// False makes Prism remove the view from the region after navigating away, so each visit
        /// to this step builds a new instance.
        /// </summary>
        public bool KeepAlive => false;

        /// <summary>
        /// These setters raise no notification, so ConfigureViewModel raises PropertyChanged itself
        /// after filling them; they are only filled for remote issuance.
        /// </summary>
        public string CertBeginDate { get; set; }
        public string CertEndDate { get; set; }
        public string Subject { get; set; }
        public bool IsRemote { get; set; }

        public bool IsBusy
        {
            get { return _isBussy; }
            private set
            {
                _isBussy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Asks GoPrev's confirmation before the request file is deleted.
        /// </summary>
        public UserDialogRequest CofirmDialog { get; private set; }
        /// <summary>
        /// Shows the host that carries the key carrier view when GoNext needs a manager
        /// certificate.
        /// </summary>
        public CanCloseUserDialogRequestt KeyCarrierDialog { get; private set; }
        #endregion


        /// <summary>
        /// Commands and the event subscription are set up here, so the instance reacts to a
        /// StepEvent as soon as the container has built it.
        /// </summary>
        public SendRequestsStepViewModel(IEventAggregator eventAggregator,
                                   IRegionManager regionManager,
                                   IHostContentFactory hostFactory,
                                   IUnityContainer container,
                                   IApplicationSettingsService settingsService,
                                   IUIFreezeIndicator freezeIndicator,
                                   IWcfFactory wcfFactory,
                                   IPdfService pdfService)
        {
            _freezeIndicator = freezeIndicator;

            _eventAggregator = eventAggregator;
            _regionManager = regionManager;

            _hostFactory = hostFactory;
            _container = container;
            _settingsService = settingsService;
            _wcfFactory = wcfFactory;
            _pdfService = pdfService;
            CofirmDialog = new UserDialogRequest();
            KeyCarrierDialog = new CanCloseUserDialogRequestt();
            ConfigureCommands();
            SubscribeEvents();
        }

        /// <summary>
        /// Only SendRequests payloads are handled, and the context is stored before
        /// ConfigureViewModel reads from it.
        /// </summary>
        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<StepEvent>().Subscribe(s =>
            {
                if (s.Type == StepType.SendRequests)
                {
                    _context = s.Context;
                    ConfigureViewModel();
                }
            });
        }

        #region Commands configuration
        /// <summary>
        /// Commands are registered by name in the inherited _commands dictionary; both print
        /// commands decode a base64 HTML document, have the PDF service convert and open it, and
        /// publish any failure as an ErrorEvent instead of throwing.
        /// </summary>
        private void ConfigureCommands()
        {
            _commands["PrintInfoCard"] = new DelegateCommand(() =>
            {
                try
                {                   
                    // A malformed base64 string raises FormatException, which the catch below
                    // turns into an ErrorEvent.
                    using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(_certificatesRequisites.PrintedInfoCard)))
                    {
                        _pdfService.GetPdfFromHtmlAndOpen(ms);
                    }
                }
                catch (Exception ex)
                {
                    _eventAggregator.GetEvent<ErrorEvent>().Publish(ex.FullMessage());
                }
            });

            _commands["PrintCertRequest"] = new DelegateCommand(() =>
            {
                try
                {
                    using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(_certificatesRequisites.PrintedCertRequests)))
                    {
                        _pdfService.GetPdfFromHtmlAndOpen(ms);
                    }
                }
                catch (Exception ex)
                {
                    _eventAggregator.GetEvent<ErrorEvent>().Publish(ex.FullMessage());
                }
            });
            // The navigation and cancel commands are disabled while IsBusy is true.
            _commands["GoPrev"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(GoPrev, () => !IsBusy));
            _commands["GoNext"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(GoNext, () => !IsBusy));
            _commands["Cancel"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() =>
                                                       {
                                                           // Publishes CloseEvent with the region name stored
                                                           // in the context under HostRegionName.
                                                           _eventAggregator.GetEvent<CloseEvent>().Publish(_context.GetItem<string>("HostRegionName"));
                                                       }, () => !IsBusy));
        }


        /// <summary>
        /// Runs on each SendRequests step event and makes a synchronous server call on the calling
        /// thread to learn whether the contract is issued remotely.
        /// </summary>
        private void ConfigureViewModel()
        {
            _certificatesRequisites = _context.GetItem<CertificatesRequisites>("CertificatesRequisites");

            #region Тип выдачи сертификата физическая или по доверенности.

            string serverHost = _settingsService.GetSetting<string>("inf:UpdateServerHost");
            int serverPort = _settingsService.GetSetting<int>("inf:UpdateServerPort");

            // The proxy helper is disposed at the end of the using block, after its single call.
            using (var proxyHelper = _wcfFactory.CreateSPSClientServiceProxy(serverHost, serverPort))
            {
                IsRemote = proxyHelper.Proxy.IsRemoteCertsIssueContract(_certificatesRequisites.Contract);
                RaisePropertyChanged(() => IsRemote);
            }

            if (IsRemote)
            {
                // The certificate is decoded from base64, and the key provider info of the
                // certificate with the same thumbprint in the CurrentUser My store is attached to
                // it; that property is what ties a certificate to its private key container.
                _remoteCert = new X509Certificate2(Convert.FromBase64String(_certificatesRequisites.RemoteCertsIssueCertificate));
                var cp_provInfo = Key.GetCRYPT_KEY_PROV_INFO(_remoteCert.Thumbprint, "My", StoreLocation.CurrentUser);
                Key.SetCRYPT_KEY_PROV_INFO(_remoteCert, cp_provInfo);


                // DateTime.ToString formats the dates with the current culture's default pattern.
                CertEndDate = _remoteCert.NotAfter.ToString();
                CertBeginDate = _remoteCert.NotBefore.ToString();
                // Only the CN component of the subject name is shown.
                Subject = TORDALOR.Crypto.Helper.GetNameComponent(_remoteCert.Subject, "CN");
                RaisePropertyChanged(() => CertEndDate);
                RaisePropertyChanged(() => CertBeginDate);
                RaisePropertyChanged(() => Subject);
            }


            #endregion
        }

        /// <summary>
        /// Only OK deletes the request file at CertificatesRequests.FileName, navigates to the
        /// create-certificates step and publishes its StepEvent with the same context; Cancel does
        /// nothing.
        /// </summary>
        private void GoPrev()
        {
            CofirmDialog.Raise("Созданные ранее файлы запросов сертификатов будут удалены.\r\nПодтверждаете?",
                               CommandInfo.GetInfo("utility:OKCommand", () =>
                               {
                                   File.Delete(CertificatesRequests.FileName);
                                   _regionManager.RequestNavigate("inf:CrmRegWizardRegion",
                                       ViewNames.CrmRegWizardWithContract_CreateCertificatesStepView);
                                   _eventAggregator.GetEvent<StepEvent>().Publish(new StepEvent.Payload(StepType.CreateCertificates,
                                                                                                        _context));
                               }),
                               CommandInfo.GetInfo("utility:CancelCommand", (() => { })));
        }


        #endregion

        #region GoNext bussiness logic

        /// <summary>
        /// Example: with NeedManagerCertificate false and no ManagerCertificate, SignAndSend(null)
        /// runs and the requests go unsigned; false with a certificate throws and unfreezes; true
        /// without one opens the dialog; true with one signs with it.
        /// </summary>
        private void GoNext()
        {
            _freezeIndicator.Freeze();
            try
            {
                bool bNeedManagerCertificate = _context.GetItem<bool>("NeedManagerCertificate");
                X509Certificate2 certificate = _context.GetItem<X509Certificate2>("ManagerCertificate");
                if (!bNeedManagerCertificate && certificate != null)
                {
                    throw new InvalidOperationException("В режиме работы с ИНН используется сертификат.");
                }


                if (bNeedManagerCertificate && certificate == null)
                {
                    //выбрать из носителя
                    KeyCarrierView keyCarrierView = _container.Resolve<KeyCarrierView>();
                    keyCarrierView.ViewModel.SelectMode = true;



                    BaseCanCloseContent hostViewStub = _hostFactory.CreateHost();
                    // Sending starts once, when a certificate has been selected; the handler is
                    // then detached. A dialog closed without a selection sends nothing and lifts
                    // the freeze.
                    System.ComponentModel.PropertyChangedEventHandler onHostChanged = null;
                    onHostChanged = (sender, e) =>
                    {
                        X509Certificate2 selected = keyCarrierView.ViewModel.SelectedCertificate;
                        if (selected == null)
                        {
                            if (hostViewStub.CanCloseDialog)
                            {
                                hostViewStub.PropertyChanged -= onHostChanged;
                                _freezeIndicator.UnFreeze();
                            }
                            return;
                        }
                        hostViewStub.PropertyChanged -= onHostChanged;
                        SetManagerCertificate(selected);
                    };
                    hostViewStub.PropertyChanged += onHostChanged;
                    // The freeze stays on here; it is lifted only once a selection has finished
                    // sending, or when the host reports it can close without one.
                    KeyCarrierDialog.Raise(hostViewStub);
                    _regionManager.AddToRegion(hostViewStub.RegionName, keyCarrierView);

                }
                else
                    SignAndSend(certificate);
            }
            catch (Exception ex)
            {
                _eventAggregator.GetEvent<ErrorEvent>().Publish(ex.FullMessage());
                _freezeIndicator.UnFreeze();
            }
        }

        /// <summary>
        /// Entry point from the dialog handler; it returns without sending on null, so a null here
        /// never leads to an unsigned send.
        /// </summary>
        private void SetManagerCertificate(X509Certificate2 certificate)
        {
            if (certificate == null)
                return;
            
            SignAndSend(certificate);
        }

        /// <summary>
        /// Signing runs on the calling thread and the network exchange on a background task.
        /// Failures before the task starts are published and unfreeze at once, while the task
        /// publishes its own errors and unfreezes through the dispatcher.
        /// </summary>
        private void SignAndSend(X509Certificate2 certificate)
        {
            try
            {
                CertificatesRequests certificatesRequests = _context.GetItem<CertificatesRequests>("CertificatesRequests");
                if (certificatesRequests == null)
                    throw new Exception("Не заданы запросы на сертификаты.");
                
                if (IsRemote)
                {
                    // Each printed document is signed only while its signature is still null, and
                    // the result is saved at once, so a retry after a later failure skips
                    // documents already signed.
                    if (certificatesRequests.PrintedCertRequestsSignature == null)
                    {
                        using (var sourceCertReqs = new MemoryStream(Convert.FromBase64String(_certificatesRequisites.PrintedCertRequests)))
                        {
                            using (var resultCertReqs = new MemoryStream())
                            {
                                // EndCertOnly puts only the signer's certificate, without its
                                // chain, into the signature.
                                CMS.Sign(_remoteCert, sourceCertReqs, resultCertReqs, true, X509IncludeOption.EndCertOnly, null);
                                certificatesRequests.PrintedCertRequestsSignature = Convert.ToBase64String(resultCertReqs.ToArray());
                                certificatesRequests.Save();
                            }
                        }
                    }

                    if (certificatesRequests.PrintedInfoCardSignature == null)
                    {
                        using (var sourceCertReqs = new MemoryStream(Convert.FromBase64String(_certificatesRequisites.PrintedInfoCard)))
                        {
                            using (var resultCertReqs = new MemoryStream())
                            {
                                CMS.Sign(_remoteCert, sourceCertReqs, resultCertReqs, true, X509IncludeOption.EndCertOnly, null);
                                certificatesRequests.PrintedInfoCardSignature = Convert.ToBase64String(resultCertReqs.ToArray());
                                certificatesRequests.Save();
                            }
                        }
                    }
                }

                
                

                // Serialization happens after the signature fields above have been filled in.
                string requests = certificatesRequests.SaveToString();

                // A manager certificate is stored in the context, so a later GoNext skips the
                // dialog, and the request string is signed with it; with null the string is sent
                // unsigned.
                if (certificate != null)
                {
                    _context.AddItem<X509Certificate2>("ManagerCertificate", certificate);
                    requests = requests.SignString(certificate);
                }

                // The token is captured before the task and also passed to StartNew, so a token
                // cancelled before the start means the body never runs.
                CancellationToken ct = _cancellationTokenSource.Token;

                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        ct.ThrowIfCancellationRequested();
                        string serverHost = _settingsService.GetSetting<string>("inf:UpdateServerHost");
                        int serverPort = _settingsService.GetSetting<int>("inf:UpdateServerPort");

                        byte[] file = null;
                        using (var proxyHelper = _wcfFactory.CreateSPSClientServiceProxy(serverHost, serverPort))
                        {
                            // A null response is shown to the user as a request already sent and
                            // awaiting the certificate; the method returns without NavigateNext,
                            // and the finally still unfreezes.
                            file = proxyHelper.Proxy.UpdateSalesContractTax2(requests);
                            
                            if (file == null)
                            {
                                UIThreadDispatcher.Instance.Invoke(new Action(() =>
                                {InfoDialog.Raise("Запрос на выпуск сертификата уже отправлен в УЦ, требуется дождаться получения сертификата. Не удаляйте ключевой контейнер");}));
                                return;
                            }
                            else
                            {
                                // The response is written to response.zip under a fixed name and
                                // extracted into RegDirPath, overwriting existing files.
                                string pathToResponseZip = Helper.FullPath("response.zip");
                                using (FileStream fileStream = File.Create(pathToResponseZip))
                                {
                                    fileStream.Write(file, 0, file.Length);
                                }
                                new FastZip().ExtractZip(pathToResponseZip, Helper.RegDirPath, FastZip.Overwrite.Always, null, "", "", false);
                                // For remote issuance the extracted cert.html is CMS-signed and
                                // the signature sent for the contract; the same request string is
                                // then posted again and its zip extracted over the first one.
                                if (IsRemote)
                                {
                                    using (FileStream sourceFile = new FileStream(Helper.FullPath("cert.html"), FileMode.Open, FileAccess.Read))
                                    {
                                        MemoryStream resultFile = new MemoryStream();
                                        CMS.Sign(_remoteCert, sourceFile, resultFile, true, X509IncludeOption.EndCertOnly, null);
                                        proxyHelper.Proxy.SendCertsSignature(_certificatesRequisites.Contract, resultFile.ToArray());
                                    }

                                    file = proxyHelper.Proxy.UpdateSalesContractTax2(requests);
                                    pathToResponseZip = Helper.FullPath("response.zip");
                                    using (FileStream fileStream = File.Create(pathToResponseZip))
                                    {
                                        fileStream.Write(file, 0, file.Length);
                                    }
                                    new FastZip().ExtractZip(pathToResponseZip, Helper.RegDirPath, FastZip.Overwrite.Always, null, "", "", false);
                                }
                            }
                        }
                        // Runs only after a non-null response, on the UI thread, because
                        // navigation and the StepEvent belong there.
                        UIThreadDispatcher.Instance.Invoke(new Action(NavigateNext));
                    }
                    catch (Exception ex)
                    {
                        // Errors inside the task are published here, since SignAndSend has already
                        // returned by then.
                        _eventAggregator.GetEvent<ErrorEvent>().Publish(ex.FullMessage());
                    }
                    finally
                    {
                        // Runs after success, after the null-response return and after errors; on
                        // success UnFreeze is requested both by NavigateNext and here.
                        UIThreadDispatcher.Instance.Invoke(new Action(() => _freezeIndicator.UnFreeze()));
                    }
                }, ct);
            }
            catch (Exception ex)
            {
                _eventAggregator.GetEvent<ErrorEvent>().Publish(ex.FullMessage());
                _freezeIndicator.UnFreeze();
            }

        }

        /// <summary>
        /// Navigates the wizard region to the print step, then publishes a Print StepEvent that
        /// carries the same context.
        /// </summary>
        private void NavigateNext()
        {
            _freezeIndicator.UnFreeze();
            _regionManager.RequestNavigate("inf:CrmRegWizardRegion",
                ViewNames.CrmRegWizardWithContract_PrintStepView);
            _eventAggregator.GetEvent<StepEvent>().Publish(new StepEvent.Payload(StepType.Print,
                _context));
        }
        #endregion

        /// <summary>
        /// Leaving this step is always allowed without asking the user.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// Returning true lets Prism reuse an existing instance of this view for navigation
        /// requests to it.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Cancels background sending that has not started; the token source is never recreated, so
        /// this instance cannot send again afterwards.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _cancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Setup happens when the StepEvent arrives, not here.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {

        }

    }
}
