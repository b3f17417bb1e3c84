/*
 * Drives the ENVD report page. ContextInit asks the applicability service to evaluate the
 * indicators from the wizard context, wraps the result in ApplyingENVDReportTableAdapter, and
 * exposes the adapter, the taxpayer kind and the activity label through bindable properties. The
 * service call runs on a background task while IsBusy is true, and every property change is queued
 * back to the UI thread through UIThreadDispatcher. Prism navigation hooks accept every navigation
 * request and remove the view from its region when it is deactivated.
 */
namespace FinancialAnalysis.Module.Views
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using System.Windows.Threading;
    using FinancialAnalysis.LogicLayer.ENVD;
    using FinancialAnalysis.LogicLayer.Entities;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.DictionaryRepository;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.WPF;

    /// <summary>ViewModel для отчета об ЕНВД</summary>
    public class ApplyingENVDReportViewModel : WithCommandsViewModel, IWizardContextProvider<ApplyingENVDReportContext>,
        INavigationAware, IRegionMemberLifetime
    {
        private IEventAggregator _eventAggregator;
        private ICompany _company;
        private IRegionManager _regionManager;
        private string _companyName;
        private bool _isBusy;
        private ApplyingENVDReportTableAdapter _adapter;
        /// <summary>
        /// Latest service result. It is written on the background task and then wrapped by the
        /// adapter built right after it.
        /// </summary>
        private ИВозможностьПримененияЕНВД _result;
        private bool _isIndividual;
        private IEnvdApplicabilityService _envdApplicabilitySrv;
        /// <summary>
        /// Label of the activity type, looked up in the BusinessType.xml dictionary. It is null
        /// when no entry matches.
        /// </summary>
        private string _businessTypeValue;
        private ISerializableDictionaryService _dicService;

        /// <summary>Конструктор</summary>
        /// <param name="eventAggregator">Агрегатор событий</param>
        /// <param name="regionManager">Менеджер регионов</param>
        /// <param name="dicService">Сервис справочников</param>
        /// <param name="envdApplicabilitySrv">Сервис возможности применения системы ЕНВД</param>
        public ApplyingENVDReportViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, ISerializableDictionaryService dicService, IEnvdApplicabilityService envdApplicabilitySrv)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _envdApplicabilitySrv = envdApplicabilitySrv;
            _dicService = dicService;
            ConfigureCommands();
        }

        /// <summary>Показатель занятости</summary>
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }

            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        /// <summary>Является ли компания физическим лицом</summary>
        public bool IsIndividual
        {
            get
            {
                return _isIndividual;
            }

            private set
            {
                _isIndividual = value;
                RaisePropertyChanged(() => IsIndividual);
            }
        }

        /// <summary>Адаптер к отчету для вывода данных в таблице</summary>
        public ApplyingENVDReportTableAdapter Adapter
        {
            get
            {
                return _adapter;
            }

            private set
            {
                _adapter = value;
                RaisePropertyChanged(() => Adapter);
            }
        }

        /// <summary>Значение вида деятельности</summary>
        public string BusinessTypeValue
        {
            get
            {
                return _businessTypeValue;
            }

            private set
            {
                _businessTypeValue = value;
                RaisePropertyChanged(() => BusinessTypeValue);
            }
        }

        /// <summary>Название компании</summary>
        public string CompanyName
        {
            get
            {
                return _companyName;
            }

            private set
            {
                _companyName = value;
                RaisePropertyChanged(() => CompanyName);
            }
        }

        /// <inheritdoc/>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this instance for any navigation request to the
            // view.
            return true;
        }

        /// <inheritdoc/>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <inheritdoc/>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            if(_company != null)
            {
                CompanyName = _company.CompanyFullName;
            }
        }

        /// <inheritdoc/>
        public bool KeepAlive
        {
            get
            {
                // False tells Prism to remove the view from its region once it is deactivated.
                return false;
            }
        }

        /// <summary>Конфигурирует команды</summary>
        private void ConfigureCommands()
        {
        }

        /// <inheritdoc/>
        public void ContextInit(ApplyingENVDReportContext context, Action<Exception> onErrorCallback)
        {
            // Set before the task starts, so the page shows busy at once. Only the finally block
            // below clears it.
            IsBusy = true;
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Runs on the worker thread. If the service throws, no adapter is built, and
                    // only the busy reset below reaches the UI.
                    _result = _envdApplicabilitySrv.ВозможностьПрмененияПоПоказателю(context.ПоказателиПримененияЕНВД);
                    var adapter = new ApplyingENVDReportTableAdapter(_result);
                    // Bindable properties are assigned on the UI thread. The adapter is captured
                    // in a local, so the queued action uses the instance built here.
                    UIThreadDispatcher.Instance.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        if(adapter.Item.Компания != null)
                        {
                            // True only for the two individual taxpayer types. When the result has
                            // no company, the flag keeps its previous value, which is false for a
                            // new view model.
                            IsIndividual = adapter.Item.Компания.TaxpayerType == TaxpayerTypeEnum.IndividualWithoutWorkers || adapter.Item.Компания.TaxpayerType == TaxpayerTypeEnum.IndividualWithWorkers;
                        }

                        // Must be assigned before the lookup below, because its filter reads
                        // Adapter.Item.
                        Adapter = adapter;
                        // Keeps entries whose key parses as a byte equal to the activity type,
                        // then takes the first label. For example, with activity type 3, keys "3"
                        // and "03" both match; "abc" is skipped because it does not parse, and
                        // "300" fails byte parsing. The first match in dictionary order wins.
                        BusinessTypeValue = _dicService.GetDictionaryByName("BusinessType.xml").EntriesCollection
                                .Where(x => byte.TryParse(x.Key, out byte a) ? a == Adapter.Item.ВидДеятельности : false)
                                .Select(x => x.Label)
                                .FirstOrDefault();
                    }));
                }
                catch(Exception ex)
                {
                    // Invoked on the worker thread, not the UI thread. A null callback simply
                    // skips reporting.
                    onErrorCallback?.Invoke(ex);
                }
                finally
                {
                    // Queued at the same priority after the result action, so on success the data
                    // is already in place when IsBusy turns false. On failure, this is the only UI
                    // update.
                    UIThreadDispatcher.Instance.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        IsBusy = false;
                    }));
                }
            });
        }
    }
}
