/*
 * Registers a tax company's connection from data delivered with a company-edit event, on top of
 * the general company edit view model. Setup runs the base setup and then copies the event's tax
 * identifier and routes in: the first incoming route overwrites the first existing route adapter,
 * and each later one is added to the connection with a new adapter. PublishEvents gives the host
 * the save, registration and validation actions through a module event, so validation is triggered
 * from outside with checkEmail false. Validate merges per-route checks, entity validation with two
 * tags filtered out, and route, procuration and one-window code checks into one nullable result.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.DictionaryRepository;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Talmetra;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Tax.Module.Views.Utility;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.UI;
using LANBEREL.Resources;
using LANBEREL.Resources.Tax;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.Module.Views
{
    internal class TaxCompanySelfRegistrationViewModel : TaxCompanyEditViewModel, ITaxCompanySelfRegistrationViewModel
    {
        /// <summary>
        /// Stored by both constructors; neither passes it on to the base constructor.
        /// </summary>
        private ISerializableDictionaryService _dictionariesService;
        /// <summary>
        /// Unity picks this constructor when resolving; unlike the second one it forwards no
        /// Action&lt;Action&gt; delegate to the base.
        /// </summary>
        [InjectionConstructor]
        public TaxCompanySelfRegistrationViewModel(IEventAggregator eventAggregator, ITaxUoWService uowService, ITaxDalFacade dalFacade, IApplicationState appState, IViewModelErrorsInfo errorsInfo, ICertificateBoxFactory certBoxFactory, ITaxActivitiesSet activitiesSet, IRegionManager regionManager, IHostContentFactory hostFactory, IErrorsHandlerService errorsHandlerService, ILoggerFacade logger, ITaxTalmetraService talmetraService, ITaxConnectionImporter connectionImporter, IVariableResources variableResources, IDocumentTalmetraCheckViewModel talmetraVm, IWcfFactory wcfFactory, ITaxSettingsService settings, ISerializableDictionaryService dictionariesService, IProcurationService procurationService, IApplicationSettingsService appSettings, IDispatcherService dispatcherService)
            : base(eventAggregator, uowService, dalFacade, appState, errorsInfo, certBoxFactory, activitiesSet, regionManager, hostFactory, errorsHandlerService, logger, talmetraService, connectionImporter, variableResources, talmetraVm, wcfFactory, settings, procurationService, appSettings, dispatcherService)
        {
            _dictionariesService = dictionariesService;
        }

        /// <summary>
        /// Same dependencies as the injected constructor, plus runInIU, which is passed to the base
        /// as its last argument.
        /// </summary>
        public TaxCompanySelfRegistrationViewModel(IEventAggregator eventAggregator, ITaxUoWService uowService, ITaxDalFacade dalFacade, IApplicationState appState, IViewModelErrorsInfo errorsInfo, ICertificateBoxFactory certBoxFactory, ITaxActivitiesSet activitiesSet, IRegionManager regionManager, IHostContentFactory hostFactory, IErrorsHandlerService errorsHandlerService, ILoggerFacade logger, ITaxTalmetraService talmetraService, ITaxConnectionImporter connectionImporter, IVariableResources variableResources, IDocumentTalmetraCheckViewModel talmetraVm, IWcfFactory wcfFactory, ITaxSettingsService settings, Action<Action> runInIU, ISerializableDictionaryService dictionariesService, IProcurationService procurationService, IApplicationSettingsService appSettings, IDispatcherService dispatcherService) 
            : base(eventAggregator, uowService, dalFacade, appState, errorsInfo, certBoxFactory, activitiesSet, regionManager, hostFactory, errorsHandlerService, logger, talmetraService, connectionImporter, variableResources, talmetraVm, wcfFactory, settings, procurationService, appSettings, dispatcherService, runInIU)
        {

            _dictionariesService = dictionariesService;
        }

        public override string Email
        {
            // The value lives on the editable connection entity, not in a backing field, so reads
            // reflect whatever the connection currently holds.
            get { return _editableConnection.With(c => c.Email); }
            set
            {
                _editableConnection.Email = value;
                RaisePropertyChanged<string>(() => Email);
            }
        }

        public override string Order693Guid
        {
            get { return _editableConnection.With(c => c.Order693Guid); }
            set
            {
                // Surrounding whitespace is trimmed before storing, e.g. " abc " is stored as
                // "abc"; a null value stays null through the null-conditional call.
                _editableConnection.Order693Guid = value?.Trim();
                RaisePropertyChanged<string>(() => Order693Guid);
            }
        }

        public override bool IsAllowEditGeneratedData
        {
            // Fixed to false in self-registration, so generated data is never editable here.
            get { return false; }
        }

        public override bool CanRegistrateOnServer
        {
            get { return true; }
        }

        public override bool IsModified
        {
            // Always reported as modified, so anything that checks this flag treats the form as
            // having changes.
            get { return true; }
        }

        protected override void SubscribeEvents()
        {
            // The only subscription here; it is registered with _unSubscriptionActions, and
            // closing the company makes the handler drop the subscriptions.
            _eventAggregator.GetEvent<CompanyClosedEvent>().Subscribe(x =>
                                                                          {
                                                                              UnSubscribeEvents();
                                                                          }, _unSubscriptionActions);
        }

        protected override void PublishEvents()
        {
            // Gives the host the save and registration entry points; the validation delegate calls
            // Validate with checkEmail false.
            _eventAggregator.GetEvent<SetModuleEditingCompanyActionEvent>().Publish(
                new SetModuleEditingCompanyActionEvent
                {
                    ModuleType = ModuleType.Tax,
                    SaveAction = RunConnectionSave,
                    RegistrationAction = OnRegistrationStart,
                    Validation = () => Validate(false)
                }
            );
        }

        public override void Setup(CompanyForEditLoadedEvent parameters)
        {
            // Runs first because the fill step below reads _originalRoutes and _editableConnection
            // and expects them to be populated.
            base.Setup(parameters);

            OnFillConnectionData(parameters.CompanyData);

        }

        /// <summary>
        /// Заполнение исходных данных объекта подключения
        /// </summary>
        /// <param name="connectionData">Исходные данные для заполнения</param>
        private void OnFillConnectionData(CompanyData connectionData)
        {
            // Goes through the Order693Guid setter, so the identifier is trimmed and a change
            // notification is raised.
            Order693Guid = connectionData.TaxIdentifier;

            bool isFirst = true;
            // Three incoming routes, for example, leave the first adapter updated plus two new
            // adapters; with no routes, nothing changes and ConnectionIsNeeded keeps its value.
            foreach (var route in connectionData.TaxRoutes)
            {
                if (isFirst)
                {
                    // First() throws InvalidOperationException if _originalRoutes is empty, so at
                    // least one adapter must already exist.
                    var firstRoute = _originalRoutes.First();
                    firstRoute.Kpp = route.Kpp;
                    firstRoute.TaxCode = route.TaxCode;
                    // The first route is always made main, whatever its own isMain says, and its
                    // arrival switches the connection on.
                    firstRoute.IsMain = true;
                    ConnectionIsNeeded = true;
                    isFirst = false;
                }
                else
                {
                    var entity = _editableConnection.AddRoute(route.Kpp, route.TaxCode);
                    // The adapter is told whether the company is an organization and receives the
                    // same main-KPP callbacks as the other adapters.
                    var routeAdapter = new TaxRouteAdapter(entity, _editableConnection.Company.TaxpayerType == TaxpayerTypeEnum.Organization, true, _onMainKppChanged, UnSetIsMain );
                    // Unlike the first route, later routes keep the isMain value from the incoming
                    // data.
                    routeAdapter.IsMain = route.isMain;
                    _originalRoutes.Add(routeAdapter);
                }
            }
        }

        protected override void ConfigureCommands()
        {
            // The route add and remove commands are wrapped in AutoCanExecuteCommandWrapper; the
            // other commands are registered as bare DelegateCommands.
            _commands[COMMAND_REMOVE_ROUTE] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand<ITaxRouteAdapter>(HandleRemoveRoute, CanHandleRemoveRoute));

            _commands[COMMAND_ADD_ROUTE] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleAddRoute, CanHandleAddRoute));
            _commands[COMMAND_EDIT_PROCURATION] = new DelegateCommand(HandleEditProcuration);

            // The export command is also kept in _exportCommand besides the command table.
            _exportCommand = new DelegateCommand(OnExportToFile, CanExportToFile);
            _commands[COMMAND_EXPORT_PROCURATION] = _exportCommand;

            _commands[COMMAND_UPDATE_STATUS] = new DelegateCommand(UpdateStatus);
        }

        /// <summary>
        /// Returns null when neither a connection nor a representative is involved, meaning nothing
        /// was checked. Otherwise it returns true only if the entity results, the collected error
        /// info, every route, the routes-level rule and the procuration check all pass. checkEmail
        /// is not read here.
        /// </summary>
        protected override Nullable<bool> Validate(bool checkEmail = false)
        {
            if (ConnectionIsNeeded || IsRepresentative)
            {
                bool isRoutesValid = true;

                // Individual routes are checked only when not acting as a representative.
                if (!IsRepresentative)
                {
                    foreach (var route in _originalRoutes)
                    {
                        var results = route.Validate();
                        var kppEnumerable = results.GetValidationResultsFor(() => route.Kpp);
                        var codeEnumerable = results.GetValidationResultsFor(() => route.TaxCode);

                        var isValidKpp = !kppEnumerable.Any();
                        var isValidCode = !codeEnumerable.Any();

                        // For a failing route, each field gets its first message or an empty
                        // string. A bad KPP with a good tax code, for example, shows only the KPP
                        // message.
                        if (!results.IsValid)
                        {
                            isRoutesValid = false;
                            route.Errorinfo[() => route.Kpp] = isValidKpp ? string.Empty : kppEnumerable.FirstOrDefault().Message;
                            route.Errorinfo[() => route.TaxCode] = isValidCode ? string.Empty : codeEnumerable.FirstOrDefault().Message;
                        }

                        // Raised for every route so the view refreshes route error display.
                        route.RaiseChanged();
                    }
                }

                // Copied onto the entity before validation so the entity rules see the current
                // value.
                _editableConnection.OneWindowTaxCode = OneWindowTaxCode;
                // Goes through the overridden Validate<T> below, which clears errors for the
                // entity, drops the two ignored tags and writes the remaining messages into
                // _errorsInfo.
                var valResults = Validate(_editableConnection);

                // Flags a shown but empty one-window code even when the entity rules pass; this
                // happens after entity validation has cleared its errors.
                if (ShowOneWindowTaxCode && OneWindowTaxCode.IsNullEmpty()) _errorsInfo[() => OneWindowTaxCode] = Text.Error_FinalTaxCode_Incorrect;

                // Rules attached to the Routes collection as a whole are shown as one extra
                // message, the first one found.
                var connectionErrors = valResults.GetValidationResultsFor(() => _editableConnection.Routes);
                if (connectionErrors.Count() > 0)
                {
                    HasRoutesAdditionalError = true;
                    RoutesAdditionalError = connectionErrors.First().Message;
                }
                else
                {
                    HasRoutesAdditionalError = false;
                    RoutesAdditionalError = "";
                }

                var procurationErrors = valResults.GetValidationResultsFor(() => _editableConnection.ProcurationContent);
                ProcurationEmptyError = string.Empty;
                // Any result on ProcurationContent counts as a missing procuration; the fixed text
                // below is shown instead of the rule's own message.
                IsProcurationEmpty = procurationErrors.Count() > 0;
                if (IsProcurationEmpty)
                {
                    ProcurationEmptyError = "Необходимо добавить доверенность";
                }

                var oneWindowTaxCodeErrors = valResults.GetValidationResultsFor(() => _editableConnection.OneWindowTaxCode);
                if (oneWindowTaxCodeErrors.Count() > 0)
                {
                    _errorsInfo[() => OneWindowTaxCode] = oneWindowTaxCodeErrors.First().Message;
                }

                RaisePropertyChanged<string>(() => OneWindowTaxCode);

                // _errorsInfo.Error must also be empty, so the one-window errors written above
                // fail the result as well.
                return valResults.IsValid && _errorsInfo.Error.IsNullEmpty() && isRoutesValid && !HasRoutesAdditionalError && !IsProcurationEmpty;
            }

            return null;
        }

        /// <summary>
        /// Вызывает валидацию объекта
        /// </summary>
        /// <param name="obj">Валидируемый объект</param>
        /// <returns>результат валидации</returns>
        protected override ValidationResults Validate<T>(T obj, bool errorsClear = true)
        {
            // Each remaining result is written into _errorsInfo under its key, with a change
            // notification so the bound field shows the message.
            if (errorsClear) ErrorsClear(obj);

            var valResults = Microsoft.Practices.EnterpriseLibrary.Validation.Validation.Validate(obj);

            // Enterprise Library's TagFilter.Ignore leaves out results carrying either listed tag,
            // so they neither show as errors nor count against IsValid of the returned results.
            valResults = valResults.FindAll(TagFilter.Ignore, "Электронная почта", "Идентификатор");

            foreach (var error in valResults)
            {
                _errorsInfo[error.Key] = error.Message;
                RaisePropertyChanged(error.Key);
            }

            return valResults;
        }

        protected override void SetEditableConnection()
        {
            // Builds a fresh connection for the company inside a unit-of-work scope; this method
            // does not commit that scope.
            using (var scope = _uowService.GetScope())
            {
                IsCreateMode = true;
                // ConnectionIsNeeded starts equal to IsRepresentative; incoming routes switch it
                // on later in the fill step.
                ConnectionIsNeeded = IsRepresentative;
                RaisePropertyChanged<bool>(() => ConnectionIsNeeded);
                _editableConnection = _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(_editableCompany).Done();
                // The new connection starts with one route that has an empty KPP and an empty tax
                // code.
                _editableConnection.AddRoute(string.Empty, string.Empty);
                IsCeo = true;
                ChangeProcurationAcordingRoute = false;
                ChangeProcurationRepresentativeAcordingRoute = false;
                
                // A stored certificate is preferred; only when there is none does the box get the
                // thumbprint.
                if (_editableConnection.With(v => v.AccountantCertificate).IsNotNull())
                {
                    AccountantCertificateBox.Certificate = _editableConnection.AccountantCertificate;
                }
                else
                {
                    AccountantCertificateBox.CertificateThumbprint = _editableConnection.AccountantCertificateThumbprint;
                }
            }

            // Sends the backing field back through the ConnectionIsNeeded setter, so the setter's
            // work runs again after the scope has closed.
            RaiseConnectionNeeded(_connectionIsNeeded);

            UpdateView();
        }

        protected override void GetObserver(PropertyChangeObserver changeObserver)
        {
            // Keeps the observer and registers the properties whose changes it tracks for this
            // form.
            _changeObserver = changeObserver;
            _changeObserver.Create(() => AccountantCertificateBox);
            _changeObserver.Create(() => IsCeo);
            _changeObserver.Create(() => Routes);
            _changeObserver.Create(() => OneWindowTaxCode);
            _changeObserver.Create(() => ShowOneWindowTaxCode);
            _changeObserver.Create(() => ChangeProcurationAcordingRoute);
            _changeObserver.Create(() => ChangeProcurationRepresentativeAcordingRoute);
        }

        private void RaiseConnectionNeeded(bool isNeeded)
        {
            ConnectionIsNeeded = isNeeded;
        }
    }
}
