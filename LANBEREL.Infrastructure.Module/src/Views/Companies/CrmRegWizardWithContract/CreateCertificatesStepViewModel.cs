/*
 * Drives the wizard step that generates key pairs and certificate requests for a contract, one
 * requisite at a time. A StepEvent for CreateCertificates loads the requisites file, deletes a
 * requests file that belongs to another contract, and starts a background query that sets
 * _isRemote. GoNext then either skips ahead when a requests file exists or builds a fresh
 * CertificatesRequests and enters ChooseCsp. Each ChooseCsp pass picks a crypto provider,
 * KeyCarrierChosenStrategy takes the first requisite through confirmation, SMS and carrier
 * dialogs, and CreateRequest appends the generated request and calls ChooseCsp again; once the
 * requisites report IsEmpty, the requests are saved and the wizard moves to the send step.
 * Failures and cancellations end in OnError, which restores the navigation flags saved in the
 * context, or in ConfirmRetry, which offers to rerun the failed step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.Crypto;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.Interface.Wizard;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using StringExtensions = LANBEREL.Utility.Extensions.StringExtensions;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// The state shared along the generation chain lives in the WizardContext items and in the
    /// fields _csp, _contractN, _smsRequire, _phoneNumbers and _tokenSerials. The commands
    /// registered in _commands are GoPrev, GoNext, Cancel and GetEtoken.
    /// </summary>
    public class CreateCertificatesStepViewModel : WithCommandsViewModel, IRegionMemberLifetime
    {
        #region Fields

        private IEventAggregator _eventAggregator;
        private IRegionManager _regionManager;
        /// <summary>
        /// Creates dialog hosts; the RegionName of each host is used to navigate to, or add, the
        /// dialog's content view.
        /// </summary>
        private IHostContentFactory _hostFactory;
        /// <summary>
        /// Receives the list of installed providers on every ChooseCsp pass.
        /// </summary>
        private IUpdateCspServise _updateCspServise;
        private readonly IApplicationSettingsService _settingsService;
        private readonly IWcfFactory _wcfFactory;
        /// <summary>
        /// Unfrozen on the UI thread once the background contract query finishes.
        /// </summary>
        private readonly IUIFreezeIndicator _freezeIndicator;

        /// <summary>
        /// Backing field for IsBusy. It is volatile, so reads see the latest write without locking.
        /// </summary>
        private volatile bool _isBussy;
        private bool _needEtokenUpdate;
        private bool _canGoPrev = true;
        private bool _canGoNext = true;
        /// <summary>
        /// Its token is passed to the background contract query started in SubscribeEvents. A
        /// cancelled token makes the query throw at its first line.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Serials of the eTokens already used for key pairs during the current GoNext run. The
        /// list is cleared in GoNext and checked in FindContainerEToken, so one token is not used
        /// twice for the same contract.
        /// </summary>
        private readonly List<string> _tokenSerials = new List<string>();
        /// <summary>
        /// Phone numbers for which an SMS confirmation has started. A number is added before the
        /// SMS dialog opens and removed only when that confirmation is cancelled, so later
        /// requisites with the same number skip the SMS step. Unlike _tokenSerials, it is not
        /// cleared in GoNext.
        /// </summary>
        private IList<string> _phoneNumbers = new List<string>();

        /// <summary>
        /// Provider chosen for the current requisite, stored as the enum's int value. It is passed
        /// to every container-name call and request call.
        /// </summary>
        private int _csp;
        /// <summary>
        /// Written by the background query in SubscribeEvents and read in GetExtensions, where it
        /// picks one of two values for extension 1.2.643.100.114. It keeps its previous value
        /// (initially false) until the query stores the server's answer.
        /// </summary>
        private bool _isRemote;
        /// <summary>
        /// Context shared with the other wizard steps. It is replaced on each StepEvent for this
        /// step and handed on by GoPrev and NavigateNext. It stays null until that event arrives.
        /// </summary>
        private WizardContext _context;
        private string _contractN;
        /// <summary>
        /// Copied from the requisites in KeyCarrierChosenStrategy. When true, the first requisite
        /// for each phone number goes through the SMS confirmation view.
        /// </summary>
        private bool _smsRequire;

        #endregion

        #region Public properties

        /// <summary>
        /// Returning false tells Prism to remove this view from its region when the view is
        /// deactivated.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        public bool IsBusy
        {
            get
            {
                return this._isBussy;
            }
            private set
            {
                this._isBussy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public bool NeedEtokenUpdate
        {
            get { return this._needEtokenUpdate; }
            private set
            {
                this._needEtokenUpdate = value;
                RaisePropertyChanged(() => NeedEtokenUpdate);
            }
        }

        /// <summary>
        /// The effective value combines the stored flag with IsBusy, so navigation stays disabled
        /// while work is in progress, whatever the stored flag says.
        /// </summary>
        public bool CanGoPrev
        {
            get
            {
                return this._canGoPrev && !IsBusy;
            }
            private set
            {
                this._canGoPrev = value;
                RaisePropertyChanged(() => CanGoPrev);
            }
        }

        public bool CanGoNext
        {
            get
            {
                return this._canGoNext && !IsBusy;
            }
            private set
            {
                this._canGoNext = value;
                RaisePropertyChanged(() => CanGoNext);
            }
        }

        /// <summary>
        /// Interaction requests the view listens to. The three CanClose requests are raised with a
        /// dialog host whose region receives content, and CofirmDialog is raised with a message and
        /// command buttons.
        /// </summary>
        public CanCloseUserDialogRequestt ChooseKeyCarrierDialog { get; private set; }
        public CanCloseUserDialogRequestt ChooseCrmDialog { get; private set; }
        public CanCloseUserDialogRequestt ConfirmSmsDialog { get; private set; }
        public UserDialogRequest CofirmDialog { get; private set; }

        #endregion

        #region Constructor

        public CreateCertificatesStepViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IHostContentFactory hostFactory, IUpdateCspServise updateCspServise, IApplicationSettingsService settingsService, IWcfFactory wcfFactory, IUIFreezeIndicator freezeIndicator)
        {
            this._eventAggregator = eventAggregator;
            this._regionManager = regionManager;
            this._hostFactory = hostFactory;
            this._updateCspServise = updateCspServise;
            this._settingsService = settingsService;
            this._wcfFactory = wcfFactory;
            this._freezeIndicator = freezeIndicator;

            this.ChooseKeyCarrierDialog = new CanCloseUserDialogRequestt();
            this.ChooseCrmDialog = new CanCloseUserDialogRequestt();
            this.ConfirmSmsDialog = new CanCloseUserDialogRequestt();
            this.CofirmDialog = new UserDialogRequest();

            this.SubscribeEvents();

            this.ConfigureCommands();
        }

        #endregion

        #region Private methods

        private void ConfigureCommands()
        {
            // The CanExecute of each navigation command reads the combined property, so it follows
            // both the stored flag and IsBusy.
            this._commands["GoPrev"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(
                        GoPrev,
                        () => this.CanGoPrev));

            this._commands["GoNext"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(
                        GoNext,
                        () => this.CanGoNext));

            // Publishes CloseEvent with the host region name kept in the context. The command is
            // blocked only while the step is busy.
            this._commands["Cancel"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(
                        () => this._eventAggregator.GetEvent<CloseEvent>().Publish(this._context.GetItem<string>("HostRegionName")),
                        () => !this.IsBusy));

            // Opens the absolute form of the URI given as the command parameter through
            // Process.Start.
            this._commands["GetEtoken"] = new DelegateCommand<Uri>(                                                                                               
                (url) => Process.Start(new ProcessStartInfo(url.AbsoluteUri)));
        }

        private void SubscribeEvents()
        {
            // Handles every StepEvent but acts only on the CreateCertificates step. It resets the
            // update flag and both navigation flags each time the step is entered.
            this._eventAggregator.GetEvent<StepEvent>().Subscribe(s =>
            {
                if (s.Type != StepType.CreateCertificates)
                {
                    return;
                }
                try
                {
                    this._context = s.Context;
                    this.NeedEtokenUpdate = false;
                    this.CanGoPrev = true;
                    this.CanGoNext = true;

                    // The requisites file is a precondition for this step. Without it, Next is
                    // disabled and an error is published.
                    if (File.Exists(Helper.FullPath("CertificatesRequisites.xml")))
                    {
                        var certificatesRequisites = new CertificatesRequisites(true);

                        if (File.Exists(Helper.FullPath("CertificatesRequests.xml")))
                        {
                            var certificatesRequests = new CertificatesRequests(true);

                            // A requests file for the same contract means requests were already
                            // generated, so going back is blocked and GoNext jumps straight to the
                            // send step. A file for another contract is deleted, so GoNext
                            // generates new requests.
                            if (certificatesRequests.Contract == certificatesRequisites.Contract)
                            {
                                this.CanGoPrev = false;
                            }
                            else
                            {
                                File.Delete(CertificatesRequests.FileName);
                            }
                        }

                        // The remote-issue check runs off the UI thread. A failure is published as
                        // an error, but the navigation flags stay as they are and _isRemote keeps
                        // its previous value.
                        var ct = this._cancellationTokenSource.Token;
                        Task.Factory.StartNew(() =>
                        {
                            try
                            {
                                ct.ThrowIfCancellationRequested();

                                // Host and port are read from the application settings each time
                                // the step is entered.
                                var host = this._settingsService.GetSetting<string>("inf:UpdateServerHost");
                                var port = this._settingsService.GetSetting<int>("inf:UpdateServerPort");

                                // The proxy is disposed as soon as the single call returns.
                                using (var helper = this._wcfFactory.CreateSPSClientServiceProxy(host, port))
                                {
                                    _isRemote = helper.Proxy.IsRemoteCertsIssueContract(certificatesRequisites.Contract);
                                }

                            }
                            catch(Exception ex)
                            {
                                this._eventAggregator.GetEvent<ErrorEvent>().Publish(ex.FullMessage());
                            }
                            finally
                            {
                                // UnFreeze is marshalled to the UI thread and runs whether the
                                // query succeeded or failed.
                                UIThreadDispatcher.Instance.Invoke(new Action(() => this._freezeIndicator.UnFreeze()));
                            }
                        }, ct);
                    }
                    else
                    {
                        this.CanGoNext = false;
                        // The catch below publishes this exception. CanGoNext has already been
                        // cleared, and the context flags below are not written in this case.
                        throw new Exception("Не удалось обнаружить файл реквизитов сертификатов.");
                    }

                    // OnError restores these values after a failure or cancellation, so they are
                    // stored only after the checks above have adjusted the flags.
                    this._context.AddItem("CanGoPrev", CanGoPrev);
                    this._context.AddItem("CanGoNext", CanGoNext);
                }
                catch (Exception ex)
                {
                    this._eventAggregator.GetEvent<ErrorEvent>().Publish(ex.FullMessage());
                }
            });
        }

        private void GoPrev()
        {
            // Clears the manager certificate before returning to the contract step, then publishes
            // the StepEvent that step listens for, with the same context.
            this._context.AddItem<X509Certificate2>("ManagerCertificate", null);
            this._regionManager.RequestNavigate("inf:CrmRegWizardRegion", Constants.ViewNames.CrmRegWizardWithContract_ContractStepView);
            this._eventAggregator.GetEvent<StepEvent>().Publish(new StepEvent.Payload(StepType.Contract, this._context));
        }

        /// <summary>
        /// Starts generation. IsBusy is set first, so the CanGo setters that follow raise their
        /// change notifications with the busy state already applied.
        /// </summary>
        private void GoNext()
        {
            try
            {
                IsBusy = true;
                this.CanGoPrev = false;
                this.CanGoNext = false;
                this.NeedEtokenUpdate = false;
                // A manager certificate in the context while NeedManagerCertificate is false is
                // rejected before any file is touched.
                var needManagerCertificate = this._context.GetItem<bool>("NeedManagerCertificate");
                var managerCertificate = this._context.GetItem<X509Certificate2>("ManagerCertificate");
                if (!needManagerCertificate && managerCertificate != null)
                {
                    throw new InvalidOperationException("В режиме работы с ИНН используется сертификат.");
                }

                // Existing requests are reused without generating keys. SubscribeEvents keeps this
                // file only when it matches the current contract.
                if (File.Exists(CertificatesRequests.FileName))
                {
                    this.NavigateNext();
                    return;
                }

                // The requisites are reloaded from file here, and KeyCarrierChosenStrategy
                // consumes this instance one requisite at a time. Both objects go into the
                // context, where CreateRequest and ChooseCsp read them back.
                var certificatesRequisites = new CertificatesRequisites(true);
                var certificatesRequests = new CertificatesRequests(certificatesRequisites);
                this._context.AddItem("CertificatesRequisites", certificatesRequisites);
                this._context.AddItem("CertificatesRequests", certificatesRequests);
                this._tokenSerials.Clear();
                this.ChooseCsp(certificatesRequisites);
            }
            catch (Exception ex)
            {
                // Any failure ends the run through OnError, which clears IsBusy and restores the
                // saved flags.
                OnError(ex.FullMessage());
            }
        }

        /// <summary>
        /// Runs once per requisite. CreateRequest calls it again after each generated request, so
        /// the provider probe and the update-CSP view repeat for every requisite until IsEmpty ends
        /// the chain.
        /// </summary>
        private void ChooseCsp(CertificatesRequisites certificatesRequisites)
        {
            if (certificatesRequisites == null) 
                throw new ArgumentNullException("certificatesRequisites");
            // Exit of the chain: the requests collected in the context are written with Save and
            // the wizard advances.
            if (certificatesRequisites.IsEmpty)
            {
                var requests = this._context.GetItem<CertificatesRequests>("CertificatesRequests");
                if (requests == null)
                {
                    throw new Exception("Не заданы запросы на сертификаты.");
                }
                requests.Save();
                NavigateNext();
                return;
            }

            // Requisites not marked GOST 2012 stop the run with an error, and no request is
            // created.
            if(!certificatesRequisites.IsGOST2012)
            {
                OnError("Данный договор предусматривает выпуск сертификата с алгоритмом ключа ГОСТ Р 34.10-2001, что запрещено в связи с изменениями в законодательстве РФ.");
                return;
            }

            // ProbeCSPByRegistry returns a bit mask. An enum member is kept when any of its bits
            // is set in the mask, and a zero-valued member is skipped. For example, a mask that
            // holds the bits of both CryptoPro 2012 members yields those two providers.
            var cspInstalled = RTEnrollUtils.ProbeCSPByRegistry();
            var cspList = new List<CryptoProvider>();
            foreach (CryptoProvider val in Enum.GetValues(typeof(CryptoProvider)))
            {
                if ((cspInstalled & (int)val) != 0 && (int)val != 0)
                    cspList.Add(val);
            }

            // The update view gets the full installed list before it is narrowed to the four GOST
            // 2012 providers accepted below.
            this._updateCspServise.ShowViewNeedUpdateCsp(cspList);

            cspList = cspList.Where(a =>
                a == CryptoProvider.TumarCspGost12_256
                || a == CryptoProvider.TumarCspGost12_512
                || a == CryptoProvider.CryptoPro_2012_GOST_R_3410_2012_256
                || a == CryptoProvider.CryptoPro_2012_GOST_R_3410_2012_512
                ).ToList();

            if (cspList.Count == 0)
            {
                OnError("Установленное СКЗИ не подходит для выпуска сертификата");
                return;
            }
            // With several candidates, the user picks one in ChooseCspView. Names are keyed by the
            // int value, and the callback casts the chosen int back to CryptoProvider. Single()
            // requires exactly one active view in the host region after navigation and throws
            // otherwise.
            if (cspList.Count > 1)
            {
                var cspNames = new Dictionary<int, string>();
                foreach (var csp in cspList)
                {
                    int cspType = (int)csp;
                    cspNames.Add(cspType, RTEnrollUtils.GetCSPName(cspType));
                }
                var host = this._hostFactory.CreateHost();
                ChooseCrmDialog.Raise(host);
                this._regionManager.RequestNavigate(host.RegionName, ViewNames.ChooseCspView);
                ((IView<IChooseCspViewModel>)this._regionManager.Regions[host.RegionName].ActiveViews.Single()).ViewModel
                    .Initialize(cspNames,
                        selectCsp => KeyCarrierChosenStrategy((CryptoProvider)selectCsp, certificatesRequisites),
                        () => OperationCanceled());
            }
            else
                KeyCarrierChosenStrategy(cspList.First(), certificatesRequisites);
        }

        /// <summary>
        /// Takes and removes the first requisite, so each ChooseCsp pass handles the next one. An
        /// empty Requisites list would throw at index 0.
        /// </summary>
        private void KeyCarrierChosenStrategy(CryptoProvider csp, CertificatesRequisites certificatesRequisites)
        {
            this._csp = (int)csp;
            var requisite = certificatesRequisites.Requisites[0];
            certificatesRequisites.Requisites.RemoveAt(0);

            // Contract number and SMS flag are copied to fields for the SMS view and for the
            // confirmation logic in Cofirm and KeyCarrierChosen.
            _contractN = certificatesRequisites.Contract;
            _smsRequire = certificatesRequisites.RequireSMSCode;

            switch (csp)
            {
                // Tumar providers skip the carrier dialog. The carrier is fixed to Other, and the
                // user only confirms creation for the subject's common name.
                case CryptoProvider.TumarCspGost12_512:
                case CryptoProvider.TumarCspGost12_256:
                    requisite.KeyCarrier = KeyCarrierType.Other;
                    var cn = Helper.GetCN(requisite.Subject);
                    Cofirm(
                        string.Format("Сейчас будет произведено создание ключевой пары и запроса на сертификат.\r\nПользователь: {0}\r\nПродолжить?", cn),
                        requisite,
                        this.CreateContainerOther,
                        () => OperationCanceled());
                    break;

                // Other providers first show the key-carrier dialog, whose OK callback is
                // KeyCarrierChosen.
                default:
                    ChooseKeyCarrier(
                        requisite, 
                        this.KeyCarrierChosen, 
                        () => OperationCanceled());
                    break;
            }
        }

        /// <summary>
        /// Whatever carrier the dialog returned, the carrier is set to Other and the request is
        /// created with an empty container name. The SMS branching repeats the rule in Cofirm, but
        /// passes an empty message to the SMS view and uses CreateContainerOther as the OK action.
        /// </summary>
        private void KeyCarrierChosen(CertificatesRequisites.Requisite requisite)
        {
            try
            {
                requisite.KeyCarrier = KeyCarrierType.Other;
                Action onCancel = () =>
                                      {
                                          _phoneNumbers.Remove(requisite.Phone);
                                          OperationCanceled();
                                      };

                // First requisite for a phone while SMS is required: the number is recorded before
                // the SMS view opens, and onCancel removes it so the next attempt asks for the
                // code again.
                if (_smsRequire && !_phoneNumbers.Contains(requisite.Phone))
                {
                    _phoneNumbers.Add(requisite.Phone);
                    var host = this._hostFactory.CreateHost();
                    ConfirmSmsDialog.Raise(host);
                    this._regionManager.RequestNavigate(host.RegionName, ViewNames.SmsConfirmView);

                    this._regionManager.GetViewModel<ISmsConfirmViewModel>(host.RegionName)
                        .Configure("", requisite, CreateContainerOther, onCancel, _contractN);
                }
                else if (_phoneNumbers.Contains(requisite.Phone))
                    CofirmDialog.Raise(
                        string.Format("Для номера телефона {0} повторный ввод кода из SMS не требуется.\r\n", requisite.Phone),
                        CommandInfo.GetInfo("utility:OKCommand", () => CreateContainerOther(requisite)),
                        CommandInfo.GetInfo("utility:CancelCommand", onCancel),
                        CommandInfo.GetInfo("utility:CloseCommand", onCancel)
                        );
                else
                    CreateContainerOther(requisite);
            }
            catch (Exception ex)
            {
                OnError(ex.FullMessage());
            }
        }

        /// <summary>
        /// Finds the target eToken through the scPKCS11_ calls. A blank serial or "-" means any
        /// empty token; otherwise the token with that serial is searched for. A negative slot or a
        /// non-string reader is turned into a COMException with a fixed code, which the inner catch
        /// converts into a readable message; other COM errors pass through unchanged.
        /// </summary>
        private void FindContainerEToken(CertificatesRequisites.Requisite requisite)
        {
            try
            {
                string description;
                object reader = "";
                var serial = "";
                int token;

                if (string.IsNullOrEmpty(requisite.Serial) || requisite.Serial == "-")
                {
                    try
                    {
                        token = RTEnrollUtils.scPKCS11_FindEmptyToken(ref reader);
                        if (token < 0 || !(reader is string))
                        {
                            // Ошибка: isEmpty = false или токен пустой не найден (токенов может вообще быть)
                            throw new COMException("", -2146435026);
                        }
                        serial = RTEnrollUtils.scPKCS11_GetInfo(token, "TokenInfo.serialNumber") as string;
                        description = RTEnrollUtils.scPKCS11_GetInfo(token, "SlotInfo.slotDescription") as string;
                    }
                    catch (COMException ce)
                    {
                        // Пустой не найден
                        if (ce.ErrorCode == -2146435026)
                            throw new Exception("Не найден чистый eToken.");
                        throw;
                    }
                }
                else
                {
                    try
                    {
                        token = RTEnrollUtils.scPKCS11_FindTokenBySerial(requisite.Serial, ref reader);
                        if (token < 0 || !(reader is string))
                        {
                            //предполагаем, что токен не найден (токенов может вообще быть)
                            throw new COMException("", -2146435026);
                        }
                        description = RTEnrollUtils.scPKCS11_GetInfo(token, "SlotInfo.slotDescription") as string;
                        serial = requisite.Serial;
                    }
                    catch (COMException ce)
                    {
                        // Пустой не найден
                        if (ce.ErrorCode == -2146435026)
                            throw new Exception(string.Format("eToken с серийным номером \"{0}\" не найден!", requisite.Serial));
                        throw;
                    }
                } 
                
                // The slot is kept on the requisite because CreateContainerEToken formats by
                // requisite.Slot after the user confirms.
                requisite.Slot = token;

                //найден подходящий (пустой/с нужным серийником) - проверяем чтобы была установлена актуальная версия рутокена для возможности форматирования последующего
                var isOutdated = Helper.IsEtokOutdated();
                if (isOutdated)
                    throw new VersionNotFoundException();

                //Проверяем возможность использования такого eToken:
                // - чтобы до этого данным токеном не пользовались при создании ключевых пар под этот договор
                if (_tokenSerials.Contains(serial))
                    throw new Exception(string.Format("eToken с серийным номером \"{0}\" уже был использован для создания ключевой пары в рамках текущего договора!", serial));
                // The serial is recorded before the confirmation dialog, so the check covers every
                // token picked during this GoNext run.
                _tokenSerials.Add(serial);

                // The container name combines the carrier type, slot description, serial, a fresh
                // GUID and the chosen provider. The OK callback captures it for
                // CreateContainerEToken.
                var oContainer = RTEnrollUtils.FormatContainerNameEx(
                    (int)KeyCarrierType.eToken,
                    description,
                    serial,
                    Guid.NewGuid().ToString(),
                    this._csp);
                Cofirm(string.Format("Сейчас будет произведено форматирование eToken, создание ключевой пары на нём и запроса на сертификат.\r\nПользователь: {1}\r\nСерийный номер eToken: {0}\r\nСчитыватель: {2}\r\nПродолжить?", serial, Helper.GetCN(requisite.Subject), description),
                    requisite,
                    r => CreateContainerEToken(r, oContainer),
                    () => OperationCanceled());
            }
            catch (VersionNotFoundException vnfe)
            {
                this.OnError(vnfe.FullMessage());
            }
            catch (OperationCanceledException oex)
            {
                this.OnError(oex.FullMessage());
            }
            catch (Exception ex)
            {
                // Any other failure asks whether to retry and, on OK, runs the whole search again
                // with the same requisite.
                ConfirmRetry(ex.FullMessage(),
                    requisite,
                    FindContainerEToken,
                    () => OperationCanceled());
            }
        }

        /// <summary>
        /// Formats the token with the requisite's PINs, then creates the request in the prepared
        /// container. A failure offers a retry that starts again from FindContainerEToken, not from
        /// formatting.
        /// </summary>
        private void CreateContainerEToken(CertificatesRequisites.Requisite requisite, object oContainer)
        {
            try
            {
                RTEnrollUtils.scPKCS11_Format(requisite.Slot, requisite.AdminPIN, requisite.UserPIN);
                CreateRequest(requisite, oContainer);
            }
            catch (OperationCanceledException oex)
            {
                this.OnError(oex.FullMessage());
            }
            catch (Exception ex)
            {
                ConfirmRetry(ex.FullMessage(),
                             requisite,
                             FindContainerEToken,
                             () => OperationCanceled());
            }
        }

        private void CreateContainerFloppyDisk(CertificatesRequisites.Requisite requisite)
        {
            try
            {
                // The volume serial read next becomes part of the container name, so the format
                // has to succeed first.
                var result = RTEnrollUtils.SHFormatDrive1(0u, 0, 0);
                if (result == -1 || result == -2 || result == -3 || result == 6)
                    throw new Exception("Форматирование не выполнено!");

                var serial = RTEnrollUtils.GetVolumeSN(0);
                if (serial.IsNullEmpty())
                    throw new Exception("Ошибка определения серийного номера ключевого носителя!");

                var oContainer = RTEnrollUtils.FormatContainerNameEx(
                    (int)KeyCarrierType.Flash,
                    "",
                    serial,
                    Guid.NewGuid().ToString(),
                    this._csp);
                CreateRequest(requisite, oContainer);
            }
            catch (OperationCanceledException oex)
            {
                this.OnError(oex.FullMessage());
            }
            catch (Exception ex)
            {
                ConfirmRetry(ex.FullMessage(),
                    requisite,
                    CreateContainerFloppyDisk,
                    () => OperationCanceled());
            }
        }

        /// <summary>
        /// The container name here is a bare GUID, built without FormatContainerNameEx.
        /// </summary>
        private void CreateContainerFlash(CertificatesRequisites.Requisite requisite)
        {
            try
            {
                var oContainer = Guid.NewGuid().ToString();
                CreateRequest(requisite, oContainer);
            }
            catch (OperationCanceledException oex)
            {
                this.OnError(oex.FullMessage());
            }
            catch (Exception ex)
            {
                ConfirmRetry(ex.FullMessage(),
                    requisite,
                    CreateContainerFlash,
                    () => OperationCanceled());
            }
        }

        /// <summary>
        /// Passes an empty container name. CreateRequest stores whatever value
        /// CreateCertificateRequestEx leaves in its ref argument.
        /// </summary>
        private void CreateContainerOther(CertificatesRequisites.Requisite requisite)
        {
            try
            {
                CreateRequest(requisite, "");
            }
            catch (OperationCanceledException oex)
            {
                this.OnError(oex.FullMessage());
            }
            catch (Exception ex)
            {
                ConfirmRetry(ex.FullMessage(),
                    requisite,
                    CreateContainerOther,
                    () => OperationCanceled());
            }
        }

        /// <summary>
        /// Shows a PIN view in a new dialog host. The request is created later, in
        /// OnClosePinCodeView, not here.
        /// </summary>
        private void CreateContainerRegistry(CertificatesRequisites.Requisite requisite)
        {
            try
            {
                var pinCode = new PinCodeView(new PinCodeViewModel());

                var host = this._hostFactory.CreateHost();
                ChooseKeyCarrierDialog.Raise(host);
                this._regionManager.AddToRegion(host.RegionName, pinCode);
                
                // The request is created when the host raises PropertyChanged, which is taken as
                // the PIN dialog closing. The sender is the host, still showing the
                // PIN view.
                host.PropertyChanged +=
                    (s, e) => OnClosePinCodeView(s, e, requisite);
            }
            catch (OperationCanceledException oex)
            {
                this.OnError(oex.FullMessage());
            }
            catch (Exception ex)
            {
                ConfirmRetry(
                    ex.FullMessage(), 
                    requisite,
                    CreateContainerRegistry,
                    () => OperationCanceled());
            }
        }

        /// <summary>
        /// Casts the sender to the host content and its content to PinCodeView, so it works only
        /// for hosts that show the PIN view. A null PIN becomes an empty string before the request
        /// is built with a registry container name.
        /// </summary>
        private void OnClosePinCodeView(object sender, System.ComponentModel.PropertyChangedEventArgs e, CertificatesRequisites.Requisite requisite)
        {
            var viewModel = ((PinCodeView)((BaseCanCloseContent)sender).Content).ViewModel;

            var oContainer = RTEnrollUtils.FormatContainerNameEx(
                (int)KeyCarrierType.Registry,
                "",
                "",
                Guid.NewGuid().ToString(),
                this._csp);

            requisite.UserPIN = viewModel.Pin != null ? viewModel.Pin : "";
            CreateRequest(requisite, oContainer);
        }

        /// <summary>
        /// Puts the error and the subject's common name into a retry question and routes it through
        /// Cofirm, so the SMS rules apply to retries as well. onOk receives the same requisite.
        /// </summary>
        private void ConfirmRetry(string error, CertificatesRequisites.Requisite requisite, Action<CertificatesRequisites.Requisite> onOk, Action onCancel)
        {
            Cofirm(
                string.Format(
                    "При попытке создания ключевой пары пользователя {0} произошла ошибка: \"{1}\". Повторить попытку?",
                    Helper.GetCN(requisite.Subject),
                    error),
                requisite, 
                onOk,
                onCancel);
        }

        /// <summary>
        /// Generates one key pair and request, appends it to the CertificatesRequests in the
        /// context, and continues the chain through ChooseCsp with the requisites from the context.
        /// Exceptions other than user cancellation propagate to the calling CreateContainer method,
        /// whose catch offers a retry.
        /// </summary>
        private void CreateRequest(CertificatesRequisites.Requisite requisite, object oContainer)
        {
            var Attributes = GetAttributes(
                requisite.EKU,
                requisite.KeyCarrier,
                requisite.PrivateKeyValidityPeriod,
                requisite.CryptoProCA2Template,
                _csp);

            // The library takes its flags as ints, so the exportable bool becomes 1 or 0.
            int exportable = requisite.Exportable ? 1 : 0;

            string Request = string.Empty;
            try
            {
                // oContainer is passed by ref. The value it holds after the call is what the new
                // Request stores as its container name.
                Request = RTEnrollUtils.CreateCertificateRequestEx(
                    requisite.Subject,
                    Attributes,
                    0,
                    requisite.UserPIN,
                    ref oContainer,
                    /*CRYPT_MACHINE_KEYSET*/0,
                    /*isGost*/ 1,
                    exportable,
                    1,
                    _csp);
            }
            catch (Exception ex)
            {
                // Cancellation is recognised only by this phrase in the library's message. It
                // sends the wizard back to the contract step without adding a request; any other
                // error is rethrown.
                if (ex.Message.Contains("отменено пользователем"))
                    GoPrev();
                else
                    throw;
                return;
            }

            var requests = this._context.GetItem<CertificatesRequests>("CertificatesRequests");
            if (requests == null)
            {
                throw new Exception("Не заданы запросы на сертификаты.");
            }
            // The request keeps the requisite, its carrier, its serial, the request text and the
            // container name, and the list grows by one per pass.
            var request = new CertificatesRequests.Request(requisite, requisite.KeyCarrier, requisite.Serial, Request, (string)oContainer);
            requests.Requests.Add(request);
            var certificatesRequisites = this._context.GetItem<CertificatesRequisites>("CertificatesRequisites");
            // Continues with the next requisite. This call runs inside the current dialog
            // callback, so the whole run is a chain of nested callbacks rather than a loop.
            ChooseCsp(certificatesRequisites);
            return;
        }

        /// <summary>
        /// Builds a JSON-like object keyed by OID strings. The extension request
        /// 1.2.840.113549.1.9.14 holds the object from GetExtensions, and when
        /// privateKeyValidityPeriod is true a second key holds a two-item array for 36 months. With
        /// the flag false, the result is { "1.2.840.113549.1.9.14" : E }, where E is the string
        /// GetExtensions returned.
        /// </summary>
        private string GetAttributes(string EKU, KeyCarrierType device, bool privateKeyValidityPeriod, string cryptoProCA2Template, int csp = 0)
        {
            string Result = "{ \"1.2.840.113549.1.9.14\" : " +
                                GetExtensions(EKU, cryptoProCA2Template, device, privateKeyValidityPeriod, csp);

            //Тянем назад валидность приватного ключа, но выборочно..
            if (privateKeyValidityPeriod)
            { 
                Result = Result + ", \"1.3.6.1.4.1.311.13.2.1\" : [ \"" +
                    RTEnrollUtils.GetPrivateKeyValidityPeriod(36) +
                    "\", \"" +
                    RTEnrollUtils.GetPrivateKeyValidityPeriodUnits("Months") + "\" ]";
            }

            Result = Result + " }";

            return Result;
        }

        /// <summary>
        /// Returns the extensions object that GetAttributes nests under the extension request. Key
        /// usage, certificate policies, the subject sign tool and a value for 1.2.643.100.114
        /// chosen by _isRemote are always present. Extended key usage, the private key usage period
        /// and the template are appended only when their inputs are set, each with a leading comma,
        /// so the braces stay balanced.
        /// </summary>
        private string GetExtensions(string EKU, string cryptoProCA2Template, KeyCarrierType device, bool privateKeyValidityPeriod, int csp = 0)
        {
            //для Jacarta ГОСТ ставим отдельный признак, для Rutoken ECP - отдельный, остальные для настроек
            int cspForSign = csp;
            // For JaCarta GOST and Rutoken ECP devices, the sign-tool value is computed for the
            // device's provider; for any other device, it uses the chosen provider. For example,
            // device RuTokenEcp with csp set to a CryptoPro value still reports RutokenEcp.
            if (device == KeyCarrierType.JaCartaSEGost)
                cspForSign = (int)CryptoProvider.JaCartaGost;
            else if (device == KeyCarrierType.RuTokenEcp)
                cspForSign = (int)CryptoProvider.RutokenEcp;
            var Result = "{ \"2.5.29.15\" : { \"critical\" : \"true\", \"value\" : \"" +
                         RTEnrollUtils.GetKeyUsage() + "\" }, " +
                         (!_isRemote ? "\"1.2.643.100.114\" : { \"value\" : \"AgEA\" }, " : "\"1.2.643.100.114\" : { \"value\" : \"AgEB\" }, ") +
                         "\"2.5.29.32\" : { \"value\" : \"" + RTEnrollUtils.GetCertificatePolicies(3) + "\" }, " +
                         "\"1.2.643.100.111\" : { \"value\" : \"" + RTEnrollUtils.GetSubjectSignTool(cspForSign) + "\" }";

            //Если EKU строка не пустая, то указываем EKU
            if (!string.IsNullOrEmpty(EKU))
            {
                // GetEKU is given the requisite's EKU string as it stands.
                Result = Result + ", \"2.5.29.37\" : { \"value\" : \"" +
                             RTEnrollUtils.GetEKU(EKU) + "\" }";
            }

            //Тянем назад валидность приватного ключа
            if (privateKeyValidityPeriod)
            {
                // The private-key usage period starts at the request date and matches the
                // 36-month validity-period attribute.
                Result = Result + ", \"2.5.29.16\" : { \"critical\" : \"true\", \"value\" : \"" +
                         RTEnrollUtils.GetPrivateKeyUsagePeriod(DateTime.Today, DateTime.Today.AddMonths(36)) 
                         + "\" }";
            }

            //Заполняем расширение шаблон сертификата КриптоПро УЦ2.0 (OID 1.3.6.1.4.1.311.21.7) 
            if (!string.IsNullOrEmpty(cryptoProCA2Template))
            {
                Result = Result + ", \"1.3.6.1.4.1.311.21.7\" : { \"critical\" : \"false\", \"value\" : \"" +
                         cryptoProCA2Template
                         + "\" }";
            }

            // Closes the object opened at the start of the extensions string.
            return Result + " }";
        }

        /// <summary>
        /// Both callbacks are required and are handed to the carrier view model. The host dialog is
        /// raised before the view is added to the host's region.
        /// </summary>
        private void ChooseKeyCarrier(CertificatesRequisites.Requisite requisite, Action<CertificatesRequisites.Requisite> onOk, Action onCancel)
        {
            if (onOk == null)
                throw new ArgumentNullException("onOk");
            if (onCancel == null)
                throw new ArgumentNullException("onCancel");
            var view = new ChooseKeyCarrierView(new ChooseKeyCarrierViewModel(requisite, onOk, onCancel));
            var host = this._hostFactory.CreateHost();
            ChooseKeyCarrierDialog.Raise(host);
            this._regionManager.AddToRegion(host.RegionName, view);
        }

        /// <summary>
        /// Shows the confirmation for a requisite in one of three ways: the SMS view for the first
        /// requisite of a phone while SMS is required, a notice that the code need not be entered
        /// again for a phone already recorded, or a plain OK/Cancel dialog. OK always calls onOk
        /// with the same requisite.
        /// </summary>
        private void Cofirm(string message, CertificatesRequisites.Requisite requisite, Action<CertificatesRequisites.Requisite> onOk, Action onCancel)
        {
            if (message.IsNullEmpty())
                throw new ArgumentNullException("message");
            if (onOk == null)
                throw new ArgumentNullException("onOk");
            if (onCancel == null)
                throw new ArgumentNullException("onCancel");

            // Cancelling either SMS-related dialog forgets the phone number first, so the next
            // confirmation for it asks for the code again.
            Action onSmsCancel = () =>
                                     {
                                         _phoneNumbers.Remove(requisite.Phone);
                                         onCancel();
                                     };

            if (_smsRequire && !_phoneNumbers.Contains(requisite.Phone))
            {
                _phoneNumbers.Add(requisite.Phone);
                var host = this._hostFactory.CreateHost();
                ConfirmSmsDialog.Raise(host);
                this._regionManager.RequestNavigate(host.RegionName, ViewNames.SmsConfirmView);
                this._regionManager.GetViewModel<ISmsConfirmViewModel>(host.RegionName)
                    .Configure(message, requisite, onOk, onSmsCancel, _contractN);
            }
            else if (_phoneNumbers.Contains(requisite.Phone))
                CofirmDialog.Raise(
                    string.Format("Для номера телефона {0} повторный ввод кода из SMS не требуется.\r\n{1}", requisite.Phone, message),
                        CommandInfo.GetInfo("utility:OKCommand", () => onOk(requisite)),
                        CommandInfo.GetInfo("utility:CancelCommand", onSmsCancel),
                        CommandInfo.GetInfo("utility:CloseCommand", onSmsCancel)
                        );
            else
            {
                // No phone was recorded in this branch, so Cancel and Close use plain onCancel.
                CofirmDialog.Raise(message, CommandInfo.GetInfo("utility:OKCommand", () => onOk(requisite)),
                        CommandInfo.GetInfo("utility:CancelCommand", onCancel),
                        CommandInfo.GetInfo("utility:CloseCommand", onCancel)
                        );
            }
        }

        /// <summary>
        /// Funnels every user cancellation in the chain into OnError with a fixed message.
        /// </summary>
        private void OperationCanceled()
        {
            OnError("Операция отменена пользователем.");
        }

        /// <summary>
        /// Ends a run. IsBusy is cleared before the flags are restored from the values
        /// SubscribeEvents saved in the context, so the CanGo notifications already reflect the
        /// idle state; then the message is published.
        /// </summary>
        private void OnError(string message)
        {
            if (message.IsNullEmpty())
                throw new ArgumentNullException("message");
            this.IsBusy = false;
            this.CanGoPrev = this._context.GetItem<bool>("CanGoPrev");
            this.CanGoNext = this._context.GetItem<bool>("CanGoNext");
            this._eventAggregator
                .GetEvent<ErrorEvent>()
                .Publish(message);
        }

        /// <summary>
        /// Clears IsBusy, shows the send-requests view in the wizard region and hands the same
        /// context to that step through StepEvent. The CanGo flags are left as GoNext set them.
        /// </summary>
        private void NavigateNext()
        {
            IsBusy = false;
            this._regionManager.RequestNavigate("inf:CrmRegWizardRegion", Constants.ViewNames.CrmRegWizardWithContract_SendRequestsStepView);
            this._eventAggregator.GetEvent<StepEvent>().Publish(new StepEvent.Payload(StepType.SendRequests, this._context));
        }

        #endregion
    }
}
