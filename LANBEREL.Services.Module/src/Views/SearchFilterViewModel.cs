/*
 * Drives a search form for the EGRUL subsystem. The user picks a search kind through commands, and
 * the fields for that kind are validated. A certificate is then taken from application settings or
 * from a chooser dialog, and an asynchronous query is started. Field errors live in an injected
 * errors store that bindings read through IDataErrorInfo, and setters and mode changes clear them.
 * Before each query the results region is navigated and a request event is published; results and
 * errors come back through callbacks and are republished with the certificate used. The identifier
 * of the last started query is kept so that errors from older queries are ignored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Resources.Egrul;
using LANBEREL.Services.LogicLayer.EGRUL;
using LANBEREL.Services.LogicLayer.EGRUL.Enums;
using LANBEREL.Services.Module.Constants;
using LANBEREL.Services.Module.Events;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Services.Module.Views
{
    public class SearchFilterViewModel : WithCommandsViewModel, ISearchFilterViewModel, IDataErrorInfo
    {
        /// <summary>
        /// Raised in ChooseCertForEgrul with a freshly created host, just before the certificate
        /// chooser view is navigated into that host's region.
        /// </summary>
        public CanCloseUserDialogRequestt CertDialogRequest { get; } = new CanCloseUserDialogRequestt();

        /// <summary>
        /// The form starts in ByRequisites mode with the with-sign request set to INN. The regions
        /// dictionary is loaded once from "RegionCode.xml" and backs RegionsCollection for the rest
        /// of the instance's life.
        /// </summary>
        public SearchFilterViewModel(IEgrulSubsystem subSystem, IInnFactory innFactory, IOgrnFactory ogrnFactory,
            IEventAggregator eventAggreagtor, ISerializableDictionaryService dictionariesService,
            IViewModelErrorsInfo errorsInfo, IRegionManager regionManager,
            IApplicationSettingsService appSettings, IApplicationDataState appState,
            IHostContentFactory hostFactory)
        {
            _subSystem = subSystem;
            _innFactory = innFactory;
            _ogrnFactory = ogrnFactory;
            _errorsInfo = errorsInfo;
            _regionManager = regionManager;
            _appSettings = appSettings;
            _appState = appState;
            _hostFactory = hostFactory;
            _currentSearchType = EgrulSearchType.ByRequisites;
            _regionsDictionary = dictionariesService.GetDictionaryByName("RegionCode.xml");
            _isRequestByINN = true;
            

            
            // ConfigureEvents must run before any search, because Search, PrepareSearch and the
            // result handlers publish through the events it stores, and it subscribes
            // OnSearchError to the subsystem.
            ConfigureEvents(eventAggreagtor);
            ConfigureCommands();

            // Shows messages to the user: certificate lookup failures in ChooseCertForEgrul and
            // search errors in OnSearchError.
            UserRequest = new UserDialogRequest();
        }

        /// <summary>
        /// The setter acts only on a real change. Switching mode raises the notification and clears
        /// the errors of every field in every mode, so messages from the previous mode do not stay
        /// on the form. Assigning the current value does nothing.
        /// </summary>
        public EgrulSearchType CurrentSearchType
        {
            get { return _currentSearchType; }
            set
            {
                if (_currentSearchType != value)
                {
                    _currentSearchType = value;
                    RaisePropertyChanged(() => CurrentSearchType);
                    ClearAllErrors();
                }
            }
        }


     
        #region commands handlers
        /// <summary>
        /// Handles the Close command: it marks the dialog closable, which raises CanCloseDialog,
        /// and then tears down the results region if it exists.
        /// </summary>
        private void CloseHandler()
        {
            CanCloseDialog = true;
            string searchResultRegion = "services:SearchResultRegion";
            if (_regionManager.Regions.ContainsRegionWithName(searchResultRegion))
            {
                // Clearing comes before removal so the region's views are dropped first; removing
                // the region then takes its name out of the region manager. If the region was
                // never registered, only CanCloseDialog changes.
                _regionManager.ClearRegionSafely(searchResultRegion);
                _regionManager.Regions.Remove(searchResultRegion);
            }
        }
        #endregion
        #region event configure
        /// <summary>
        /// Keeps both events for later Publish calls. The subsystem reports failures to
        /// OnSearchError with the exception, the query identifier and the certificate of that
        /// query.
        /// </summary>
        private void ConfigureEvents(IEventAggregator eventAggreagtor)
        {
            _requestEvent = eventAggreagtor.GetEvent<EgrulRequestEvent>();
            _requestErrorEvent = eventAggreagtor.GetEvent<EgrulRequestErrorEvent>();
            _subSystem.SubscribeToError(OnSearchError);
        }
        #endregion
        #region validations
        /// <summary>
        /// Chooses the validator for the current mode; ByFIOIP and any mode not listed falls to the
        /// default branch. It returns true only when that mode's fields are usable, and failing
        /// validators leave their messages in _errorsInfo for the bindings.
        /// </summary>
        private bool Validate()
        {
            switch (_currentSearchType)
            {
                case EgrulSearchType.ByRequisites:
                case EgrulSearchType.ByRequisitesIP:
                    return ValidateRequisites();
                case EgrulSearchType.ByName:
                    return ValidateName();
                case EgrulSearchType.ByIndividuals:
                    return ValidateIndividualInfo();
                case EgrulSearchType.WithSignOrg:
                case EgrulSearchType.WithSignIp:
                    return ValidateWithSignInfo();
                default:
                    return ValidateFIOIPInfo();
            }
        }

        /// <summary>
        /// The value must first be non-empty and then must parse with the factory picked by
        /// IsRequestByINN. For example, with IsRequestByINN false, a value the OGRN factory cannot
        /// parse gets a format error even if it would parse as an INN.
        /// </summary>
        private bool ValidateWithSignInfo()
        {
            //очищаем ошибки
            _errorsInfo.ClearDataFor(() => RequisiteForRequestWithSign);
            //заполнены ли поля поиска
            if (string.IsNullOrEmpty(RequisiteForRequestWithSign))
            {
                _errorsInfo[() => RequisiteForRequestWithSign] = Text.SearchResultsEmptyFields;
                return false;
            }
            if ((IsRequestByINN && !_innFactory.CanParce(RequisiteForRequestWithSign)) ||
                (!IsRequestByINN && !_ogrnFactory.CanParce(RequisiteForRequestWithSign)))
            {
                _errorsInfo[() => RequisiteForRequestWithSign] = Text.SearchFormatError;
                return false;
            }
            return true;
        }

        /// <summary>
        /// A non-empty INN decides the result on its own: if it parses, the form passes whatever
        /// the name fields hold; if not, a format error is set without looking at the names. With
        /// an empty INN, the name, the surname and a selected region are all required, while the
        /// patronymic stays optional.
        /// </summary>
        private bool ValidateIndividualInfo()
        {
            //очищаем ошибки
            if (string.IsNullOrEmpty(_individualINN))
            {
                _errorsInfo.ClearDataFor(() => individualINN);
            }
            else
            {
                //ИНН не пустой
                //производим валидацию на корректность введенных данных
                if (_innFactory.CanParce(_individualINN))
                {
                    //все ок вце
                    _errorsInfo.ClearDataFor(() => individualINN);
                    return true;
                }
                _errorsInfo[() => individualINN] = Text.SearchFormatError;
                return false;
            }
            //если все поля заполнены, пропускаем
            if (!string.IsNullOrEmpty(_individualName) && !string.IsNullOrEmpty(_individualSurname) &&
                !string.IsNullOrEmpty(_regionNumber))
            {
                return true;
            }
            //проставляем ошибки для пустых полей
            if (string.IsNullOrEmpty(_individualName))
            {
                _errorsInfo[() => individualName] = Text.SearchResultsEmptyFields;
            }
            if (string.IsNullOrEmpty(_individualSurname))
            {
                _errorsInfo[() => individualSurname] = Text.SearchResultsEmptyFields;
            }
            if (string.IsNullOrEmpty(_regionNumber))
            {
                _errorsInfo[() => SelectedRegion] = Text.SearchResultsEmptyFields;
            }
            return false;
        }

        /// <summary>
        /// Accepts any value that either the INN or the OGRN factory can parse. A non-empty value
        /// that neither accepts gets a format error.
        /// </summary>
        private bool ValidateRequisites()
        {
            //очищаем ошибки
            if (string.IsNullOrEmpty(_OrgInfo))
            {
                _errorsInfo.ClearDataFor(() => OrgInfo);
            }
            else
                //ОГРН или ИНН не пустые
                //производим валидацию на корректность введенных данных
            {
                bool canParceInn = _innFactory.CanParce(_OrgInfo);
                bool canParceOgrn = _ogrnFactory.CanParce(_OrgInfo);
                if (canParceInn || canParceOgrn)
                {
                    //все ок вце
                    _errorsInfo.ClearDataFor(() => OrgInfo);
                    return true;
                }
                _errorsInfo[() => OrgInfo] = Text.SearchFormatError;
                return false;
            }

            //показываем ошибку выбора фильтра
            _errorsInfo[() => OrgInfo] = Text.SearchResultsEmptyFields;
            return false;
        }

        /// <summary>
        /// Only the organisation name is required. The region stays optional and is passed to the
        /// query as null when unselected.
        /// </summary>
        private bool ValidateName()
        {
            //проверяем на непустоту
            if (string.IsNullOrEmpty(_orgName))
            {
                _errorsInfo[() => OrgName] = Text.SearchResultsEmptyFields;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Applies the same rules as the empty-INN branch of ValidateIndividualInfo, for modes that
        /// have no INN field.
        /// </summary>
        private bool ValidateFIOIPInfo()
        {
            //если все поля заполнены, пропускаем
            if (!string.IsNullOrEmpty(_individualName) && !string.IsNullOrEmpty(_individualSurname) &&
                !string.IsNullOrEmpty(_regionNumber))
            {
                return true;
            }
            //проставляем ошибки для пустых полей
            if (string.IsNullOrEmpty(_individualName))
            {
                _errorsInfo[() => individualName] = Text.SearchResultsEmptyFields;
            }
            if (string.IsNullOrEmpty(_individualSurname))
            {
                _errorsInfo[() => individualSurname] = Text.SearchResultsEmptyFields;
            }
            if (string.IsNullOrEmpty(_regionNumber))
            {
                _errorsInfo[() => SelectedRegion] = Text.SearchResultsEmptyFields;
            }
            return false;
        }
        #endregion



        #region search functions
        /// <summary>
        /// Validation runs before any certificate is requested. The certificate may arrive at once
        /// from settings or later, when the chooser dialog invokes the callback, so all query work
        /// sits inside that callback. If the lookup from settings fails, the callback never runs
        /// and no query starts.
        /// </summary>
        private void Search()
        {
            if (Validate())
            {
                ChooseCertForEgrul(certForEgrul =>
                {
                    // The identifier is nulled before the active queries are stopped. As a result,
                    // errors that stopped queries report are dropped by OnSearchError, and a new
                    // identifier is stored only once the new query starts.
                    ClearAllErrors();
                    _currentQueryIdentifire = null;
                    _subSystem.StopActiveSerachQueries();
                    switch (_currentSearchType)
                    {
                        case EgrulSearchType.ByRequisites:
                            SearchByRequisites(certForEgrul);
                            break;
                        case EgrulSearchType.ByName:
                            SearchByName(certForEgrul);
                            break;
                        case EgrulSearchType.ByIndividuals:
                            SearchByIndividual(certForEgrul);
                            break;
                        case EgrulSearchType.ByRequisitesIP:
                            SearchByRequisitesIP(certForEgrul);
                            break;
                        case EgrulSearchType.WithSignOrg:
                        case EgrulSearchType.WithSignIp:
                            // With-sign modes start no query here. They show a dedicated view in
                            // the results region and hand its view model, fetched from that region
                            // after navigation, the INN/OGRN choice, the entered value and the
                            // certificate.
                            NavigateView("services:SearchResultRegion", ViewNames.GetStatementWithSignView);
                            IGetStatementWithSignViewModel getStatementWithSignView =
                                _regionManager.GetViewModel<IGetStatementWithSignViewModel>("services:SearchResultRegion");
                            getStatementWithSignView.Setup(
                                IsRequestByINN,
                                RequisiteForRequestWithSign,
                                certForEgrul);
                            break;
                        default:
                            SearchByFIOIP(certForEgrul);
                            break;
                    }
                });
                return;
            }
            //если валидация не пройдена, перерисовываем поля формы
            switch (_currentSearchType)
            {
                case EgrulSearchType.ByRequisites:
                case EgrulSearchType.ByRequisitesIP:
                    RaisePropertyChanged(() => OrgInfo);
                    break;
                case EgrulSearchType.WithSignOrg:
                case EgrulSearchType.WithSignIp:
                    RaisePropertyChanged(() => RequisiteForRequestWithSign);
                    break;
                case EgrulSearchType.ByName:
                    RaisePropertyChanged(() => OrgName);
                    break;
                case EgrulSearchType.ByIndividuals:
                    RaisePropertyChanged(() => individualINN);
                    RaisePropertyChanged(() => individualName);
                    RaisePropertyChanged(() => individualPatronimyc);
                    RaisePropertyChanged(() => individualSurname);
                    RaisePropertyChanged(() => SelectedRegion);
                    break;
                default:
                    RaisePropertyChanged(() => individualName);
                    RaisePropertyChanged(() => individualPatronimyc);
                    RaisePropertyChanged(() => individualSurname);
                    RaisePropertyChanged(() => SelectedRegion);
                    break;
            }
        }

        /// <summary>
        /// Navigation comes before the publish. The boolean in the request argument is true only
        /// for the two IP modes, ByRequisitesIP and ByFIOIP, and OnSearchError publishes the same
        /// flag.
        /// </summary>
        private void PrepareSearch(System.Security.Cryptography.X509Certificates.X509Certificate2 certForEgrul)
        {
            //открываем вкладку с результатами
            NavigateView("services:SearchResultRegion", ViewNames.SearchResultsView);
            //нужно начать узнавать о результатах поиска
            _requestEvent.Publish(new EgrulRequestArg(_currentSearchType == EgrulSearchType.ByRequisitesIP || _currentSearchType==EgrulSearchType.ByFIOIP, certForEgrul));
        }

        /// <summary>
        /// A parsable INN selects the overload that takes the INN together with the name fields,
        /// passed as they are and possibly empty. Otherwise the name-only overload runs; validation
        /// has already required the name, the surname and the region for that path.
        /// </summary>
        private void SearchByIndividual(System.Security.Cryptography.X509Certificates.X509Certificate2 certForEgrul)
        {
            PrepareSearch(certForEgrul);
            //запускаем поиск
            //если все поля, кроме ИНН пустые, запускаем поиск по ИНН
            if (_innFactory.CanParce(_individualINN))
            {
                _currentQueryIdentifire = _subSystem.StartSearchQueryAsync(_individualName, _individualSurname, _individualPatronimyc,
                    _innFactory.Parce(_individualINN), _regionNumber, results => OnSearchReturnIndividualResult(results, certForEgrul),
                    certForEgrul);
                return;
            }
            _currentQueryIdentifire = _subSystem.StartSearchQueryAsync(_individualName, _individualSurname,
                _individualPatronimyc, _regionNumber, results => OnSearchReturnIndividualResult(results, certForEgrul), certForEgrul);
        }

        /// <summary>
        /// The INN factory is tried before the OGRN factory, so a value both accept is sent as an
        /// INN. If neither accepts it, PrepareSearch has already run but no query starts and the
        /// identifier stays null.
        /// </summary>
        private void SearchByRequisites(System.Security.Cryptography.X509Certificates.X509Certificate2 certForEgrul)
        {
            PrepareSearch(certForEgrul);
            //поиск по реквизитам не чистим заполненные поля, по этому аргументы работы строки
            //"" "" системы они не интересны, тупо запускаем поиск по реквизитам
            if (_innFactory.CanParce(_OrgInfo))
            {
                _currentQueryIdentifire = _subSystem.StartSearchQueryAsync(
                    _innFactory.Parce(_OrgInfo), "", "",
                    results => OnSearchReturnResult(results, certForEgrul), certForEgrul);
                return;
            }
            if (_ogrnFactory.CanParce(_OrgInfo))
            {
                _currentQueryIdentifire = _subSystem.StartSearchQueryAsync(
                    _ogrnFactory.Parce(_OrgInfo), "",
                    "", results => OnSearchReturnResult(results, certForEgrul), certForEgrul);
                return;
            }
            
        }

        /// <summary>
        /// Sends the name and the selected region key, or null when no region is chosen. The
        /// results go through the same organisation handler as the requisites search.
        /// </summary>
        private void SearchByName(System.Security.Cryptography.X509Certificates.X509Certificate2 certForEgrul)
        {
            PrepareSearch(certForEgrul);
            _currentQueryIdentifire = _subSystem.StartSearchQueryAsync(_orgName, _regionNumber, results => OnSearchReturnResult(results, certForEgrul),
                certForEgrul);
        }

        /// <summary>
        /// Follows the same INN-then-OGRN order as SearchByRequisites, but starts the IP query kind
        /// and routes results to the IP handler.
        /// </summary>
        private void SearchByRequisitesIP(System.Security.Cryptography.X509Certificates.X509Certificate2 certForEgrul)
        {
            PrepareSearch(certForEgrul);
            //поиск по реквизитам не чистим заполненные поля, по этому аргументы работы строки
            //"" "" системы они не интересны, тупо запускаем поиск по реквизитам
            if (_innFactory.CanParce(_OrgInfo))
            {
                _currentQueryIdentifire = _subSystem.StartSearchIPQueryAsync(
                    _innFactory.Parce(_OrgInfo), results => OnSearchIPReturnResult(results, certForEgrul), certForEgrul);
                return;
            }
            if (_ogrnFactory.CanParce(_OrgInfo))
            {
                _currentQueryIdentifire = _subSystem.StartSearchIPQueryAsync(
                    _ogrnFactory.Parce(_OrgInfo), results => OnSearchIPReturnResult(results, certForEgrul), certForEgrul);
                return;
            }
            
        }

        /// <summary>
        /// Results are filtered by ExactMatch before they are published, so only entries whose full
        /// name equals the entered one, ignoring case, are passed on. For example, a blank
        /// patronymic keeps only results whose patronymic is also blank.
        /// </summary>
        private void SearchByFIOIP(System.Security.Cryptography.X509Certificates.X509Certificate2 certForEgrul)
        {
            PrepareSearch(certForEgrul);
            _currentQueryIdentifire = _subSystem.StartSearchIPQueryAsync(_individualName, _individualSurname, _individualPatronimyc,
                _regionNumber, results => OnSearchIPReturnResult(results.Where(t => ExactMatch(t.FIO)), certForEgrul), certForEgrul);
        }
        #endregion
        #region utilities
        /// <summary>
        /// Removing the stored message alone would not refresh the view; raising the property makes
        /// the binding read the now-empty error.
        /// </summary>
        private void ClearErrorFor(System.Linq.Expressions.Expression<Func<object>> expression)
        {
            _errorsInfo.ClearDataFor(expression);
            RaisePropertyChanged(expression);
        }

        private void ClearIndividualErrorInfo()
        {
            ClearErrorFor(() => individualINN);
            ClearErrorFor(() => individualName);
            ClearErrorFor(() => individualPatronimyc);
            ClearErrorFor(() => individualSurname);
            ClearErrorFor(() => SelectedRegion);
        }

        private void ClearOrgErrorInfo()
        {
            ClearErrorFor(() => OrgInfo);
            ClearErrorFor(() => OrgName);
        }

        /// <summary>
        /// Clears fields of every mode, not just the current one; both CurrentSearchType and the
        /// start of each search depend on that.
        /// </summary>
        private void ClearAllErrors()
        {
            ClearOrgErrorInfo();
            ClearIndividualErrorInfo();
            ClearErrorFor(() => RequisiteForRequestWithSign);
        }

        #region search result handlers

        /// <summary>
        /// Each of the three result handlers wraps its results with the requesting certificate and
        /// publishes them on the same event PrepareSearch used. The overloads differ only in the
        /// result type given to EgrulRequestArg.
        /// </summary>
        private void OnSearchReturnResult(IEnumerable<ISearchQueryOrgInfo> result, System.Security.Cryptography.X509Certificates.X509Certificate2 requestCert)
        {
            _requestEvent.Publish(new EgrulRequestArg(result, requestCert));
        }

        private void OnSearchReturnIndividualResult(IEnumerable<ISearchQueryPersonInfo> result, System.Security.Cryptography.X509Certificates.X509Certificate2 requestCert)
        {
            _requestEvent.Publish(new EgrulRequestArg(result, requestCert));
        }

        private void OnSearchIPReturnResult(IEnumerable<ISearchIPInfo> result, System.Security.Cryptography.X509Certificates.X509Certificate2 requestCert)
        {
            _requestEvent.Publish(new EgrulRequestArg(result, requestCert));
        }
        #endregion

        /// <summary>
        /// Does nothing when the region is not registered. Searches still go on to publish and
        /// start their queries, just without a freshly navigated results view.
        /// </summary>
        private void NavigateView(string regionName, string viewName)
        {
            if (_regionManager.Regions.ContainsRegionWithName(regionName))
            {
                _regionManager.ClearRegionSafely(regionName);
                _regionManager.RequestNavigate(regionName, viewName);
            }
        }

        /// <summary>
        /// Takes one of two paths. If settings hold a company identifier, it is matched by string
        /// equality against the identifiers of companies available to the current user, and that
        /// company's CeoCertificate is passed to the callback at once. A missing company or
        /// certificate shows a message and skips the callback. Otherwise a chooser dialog is opened
        /// and receives the callback to call later.
        /// </summary>
        private void ChooseCertForEgrul(Action<System.Security.Cryptography.X509Certificates.X509Certificate2> callback)
        {
            //пытаемся взять сертификат из настроек
            string companyWithCertFromSettings = _appSettings.GetSetting<string>("inf:CompanyForEgrulCertIdentifier");
            if (!string.IsNullOrEmpty(companyWithCertFromSettings))
            {
                //найдем кусочек информации о компании с таким идентификатором
                ICompany foundCompany =
                    _appState.CompaniesAvailableForCurrentUser.FirstOrDefault(
                        c => c.Identifier.ToString() == companyWithCertFromSettings);
                if (foundCompany == null)
                {
                    UserRequest.Raise("Не найдена компания с сертификатом для ЕГРЮЛ");
                    return;
                }
                if (foundCompany.CeoCertificate == null)
                {
                    UserRequest.Raise("У компании не найден сертификат для ЕГРЮЛ");
                    return;
                }
                callback.Invoke(foundCompany.CeoCertificate);
                return;
            }
            //запрашиваем через окошко
            var host = _hostFactory.CreateHost();
            CertDialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, ViewNames.ChooseCertForEgrulView);
            // Single() requires exactly one active view in the host region after navigation and
            // throws if there are none or several.
            IChooseCertForEgrulViewModel model = ((IView<IChooseCertForEgrulViewModel>)_regionManager.Regions[host.RegionName].ActiveViews.Single()).ViewModel;
            //Нам потребуется отобразить окошко и закрыть его по требованию внутреннего вьюмодел
            model.Configure(callback);
        }
        #endregion
        #region error handlers
        private void OnSearchError(Exception ex, string identifire, System.Security.Cryptography.X509Certificates.X509Certificate2 requestCert)
        {

            // Only the query whose identifier was stored by the last search may report an error.
            // Search sets the identifier to null before starting, so errors from stopped queries
            // are dropped here.
            if (_currentQueryIdentifire.IsNullEmpty() || !_currentQueryIdentifire.Equals(identifire)) return;
            //если поиск завершился с ошибкой - сообщим пользователю
            UIThreadDispatcher.Instance.Invoke(() => UserRequest.Raise(ex.Message), DispatcherPriority.Normal);
            // The error event carries the same IP flag that PrepareSearch computes from the
            // current mode, together with the certificate of the failed query.
            _requestErrorEvent.Publish(new EgrulRequestArg(_currentSearchType == EgrulSearchType.ByRequisitesIP || _currentSearchType == EgrulSearchType.ByFIOIP, requestCert));
        }
        #endregion

        #region additional filter
        /// <summary>
        /// FioEntity splits the result's full name into first name, surname and patronymic. Each
        /// part is compared after ToLower, which uses the current culture, and a null patronymic on
        /// the form is compared as an empty string.
        /// </summary>
        private bool ExactMatch(string fio)
        {
            var searchResult = new FioEntity(fio);
            return (searchResult.Имя.ToLower() == _individualName.ToLower()) &&
                   (searchResult.Фамилия.ToLower() == _individualSurname.ToLower()) &&   
                   (searchResult.Отчество.ToLower() == (_individualPatronimyc ?? string.Empty).ToLower());
        }
        #endregion

        #region ViewModel Properties

        /// <summary>
        /// The setter does not raise OrgInfo itself. ClearOrgErrorInfo raises change notifications
        /// for both OrgInfo and OrgName while clearing their errors.
        /// </summary>
        public string OrgInfo
        {
            get { return _OrgInfo; }
            set
            {
                _OrgInfo = value; 
                ClearOrgErrorInfo();
            }
        }

        /// <summary>
        /// Like OrgInfo, this clears the errors of both organisation fields and lets ClearErrorFor
        /// raise the notifications.
        /// </summary>
        public string OrgName
        {
            get { return _orgName; }
            set { _orgName = value;
                ClearOrgErrorInfo();
            }
        }

        /// <summary>
        /// Entries come from the dictionary loaded in the constructor; their keys become the region
        /// argument through _regionNumber.
        /// </summary>
        public IEnumerable<IDictionaryBaseEntry> RegionsCollection => _regionsDictionary.Childs;


        /// <summary>
        /// The selected entry's Key is what validation checks and what the searches send as the
        /// region.
        /// </summary>
        public IDictionaryBaseEntry SelectedRegion
        {
            get { return _selectedRegion; }
            set { _selectedRegion = value; ClearErrorFor(() => SelectedRegion); }
        }
        /// <summary>
        /// Edits to an individual field clear only that field's error, unlike the organisation
        /// fields, which clear both.
        /// </summary>
        public string individualINN {
            get { return _individualINN; }
            set {
                _individualINN = value; 
                ClearErrorFor(() => individualINN);
            }
        }
        public string individualSurname
        {
            get { return _individualSurname; }
            set
            { _individualSurname = value; 
                ClearErrorFor(() => individualSurname);
            }
        }
        public string individualName
        {
            get { return _individualName; }
            set { _individualName = value; 
                ClearErrorFor(() => individualName);
            }
        }
        public string individualPatronimyc
        {
            get { return _individualPatronimyc; }
            set { _individualPatronimyc = value; 
                ClearErrorFor(() => individualPatronimyc);
            }
        }

        /// <summary>
        /// Assigned once in the constructor; the private setter keeps the instance bound by the
        /// view fixed.
        /// </summary>
        public UserDialogRequest UserRequest { get; private set; }
        /// <summary>
        /// Set to true only by CloseHandler in the shown code, and its setter always raises a
        /// notification.
        /// </summary>
        public bool CanCloseDialog
        {
            get
            {
                return _canClose;
            }

            set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        /// <summary>
        /// The value is checked against the INN or OGRN factory depending on IsRequestByINN, and is
        /// handed as is to the with-sign view model.
        /// </summary>
        public string RequisiteForRequestWithSign {
            get { return _requisiteForRequestWithSign; }
            set
            {
                _requisiteForRequestWithSign = value; 
                ClearErrorFor(() => RequisiteForRequestWithSign);
            }
        }

        /// <summary>
        /// Picks the factory ValidateWithSignInfo uses and is passed to the with-sign view.
        /// Changing it does not clear an existing error on RequisiteForRequestWithSign.
        /// </summary>
        public bool IsRequestByINN {
            get { return _isRequestByINN; }
            set { _isRequestByINN = value; RaisePropertyChanged(() => IsRequestByINN);}
        }

        #endregion
        

        #region ViewModel Fields
        protected EgrulSearchType _currentSearchType;
        private string _OrgInfo;
        private string _orgName;
        private string _individualINN;
        private string _individualSurname;
        private string _individualName;
        private string _individualPatronimyc;
        /// <summary>
        /// Holds the identifier returned by the last StartSearch call; it stays null when no query
        /// was started and is compared in OnSearchError.
        /// </summary>
        private string _currentQueryIdentifire;
        private string _requisiteForRequestWithSign;
        private bool _isRequestByINN;

        private bool _canClose;

        //сервис работы с ЕГРЮЛ
        private IEgrulSubsystem _subSystem;
        //фабрики
        private IInnFactory _innFactory;
        private IOgrnFactory _ogrnFactory;
        private EgrulRequestEvent _requestEvent;
        private EgrulRequestErrorEvent _requestErrorEvent;
        /// <summary>
        /// Loaded in the constructor from "RegionCode.xml"; RegionsCollection reads its Childs on
        /// every access.
        /// </summary>
        private IXmlDictionary _regionsDictionary;
        private IDictionaryBaseEntry _selectedRegion;

        

        #endregion
        
        /// <summary>
        /// Bindings ask for errors by property name, and this forwards the question to the same
        /// store the validators write into through property expressions.
        /// </summary>
        string IDataErrorInfo.this[string columnName] => _errorsInfo[columnName];
        string IDataErrorInfo.Error
        {
            get { return _errorsInfo.Error; }
        }
        private readonly IViewModelErrorsInfo _errorsInfo;
        private readonly IRegionManager _regionManager;
        private readonly IApplicationSettingsService _appSettings;
        private readonly IApplicationDataState _appState;
        private readonly IHostContentFactory _hostFactory;

        #region expirimental properties
        /// <summary>
        /// Returns the selected region's key, or null when nothing is selected. Both validation and
        /// the searches read the region through this property rather than through _selectedRegion.
        /// </summary>
        private string _regionNumber
        {
            get
            {
                if (_selectedRegion.IsNotNull())
                {
                    return _selectedRegion.Key;
                }
                return null;
            }
        }

        #endregion


        /// <summary>
        /// Each mode command only sets CurrentSearchType, which clears errors on a real change.
        /// Search is wrapped in AutoCanExecuteCommandWrapper, and Close runs CloseHandler.
        /// </summary>
        private void ConfigureCommands()
        {
            _commands["ByRequisitesCommand"] =
                new DelegateCommand(() => CurrentSearchType = EgrulSearchType.ByRequisites);
            _commands["ByIndividuals"] =
                new DelegateCommand(() => CurrentSearchType = EgrulSearchType.ByIndividuals);
            _commands["ByNameCommand"] =
                new DelegateCommand(() => CurrentSearchType = EgrulSearchType.ByName);
            _commands["ByRequisitesIPCommand"] =
                new DelegateCommand(() => CurrentSearchType = EgrulSearchType.ByRequisitesIP);
            _commands["ByFIOIPCommand"] =
                new DelegateCommand(() => CurrentSearchType = EgrulSearchType.ByFIOIP);
            _commands["WithSignOrgCommand"] =
                new DelegateCommand(() => CurrentSearchType = EgrulSearchType.WithSignOrg);
            _commands["WithSignIPCommand"] =
                new DelegateCommand(() => CurrentSearchType = EgrulSearchType.WithSignIp);
            _commands["Search"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(Search));
            _commands["Close"] = new DelegateCommand(() => CloseHandler());
        }
    }
}
