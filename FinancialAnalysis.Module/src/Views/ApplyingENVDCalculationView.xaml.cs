/*
 * Runs a calculation for a wizard step and exposes its result for binding.
 * ApplyingENVDCalculationViewModel takes an ApplyingENVDCalculationContext and calls РасчитатьЕНВД
 * on a worker thread. It wraps the returned ИРасчетЕНВД in ApplyingENVDCalculationAdapter, then
 * publishes the adapter, the individual-taxpayer flag and the business-type label on the UI
 * thread. IsBusy is set before the work starts and cleared on the UI thread once the work ends.
 * The adapter passes each property through to the wrapped item, and its two writable inputs also
 * announce a change to СумНал.
 */
using System;
using System.Linq;
using FinancialAnalysis.LogicLayer.Entities;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using FinancialAnalysis.LogicLayer.ENVD;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.DictionaryRepository;
using System.Threading.Tasks;
using LANBEREL.Utility.WPF;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Holds no values of its own: each member reads or writes the wrapped ИРасчетЕНВД, so bindings
    /// always see the item's current state.
    /// </summary>
    public class ApplyingENVDCalculationAdapter : BaseViewModel, ИРасчетЕНВД
    {
        private ИРасчетЕНВД _item = null;
        public ApplyingENVDCalculationAdapter(ИРасчетЕНВД item)
        {
            _item = item;
        }

        /// <summary>
        /// BindableAttribute(false) marks the raw item as not meant for binding; the view model
        /// reads it through this property for its lookups.
        /// </summary>
        [System.ComponentModel.Bindable(false)]
        public ИРасчетЕНВД Item
        {
            get
            {
                return _item;
            }
        }

        public ICompany Компания
        {
            get
            {
                return _item.Компания;
            }
        }

        public int Год
        {
            get
            {
                return _item.Год;
            }
        }

        public byte ВПД
        {
            get
            {
                return _item.ВПД;
            }
        }

        public int БД
        {
            get
            {
                return _item.БД;
            }
        }

        public string ФП
        {
            get
            {
                return _item.ФП;
            }
        }

        public double? ВФП
        {
            get
            {
                return _item.ВФП;
            }
            // Writes through to the item and also raises a change for СумНал, because that getter
            // reads the item and a binding showing it would otherwise not re-read it after this
            // input changes.
            set
            {
                _item.ВФП = value;
                RaisePropertyChanged(() => ВФП);
                RaisePropertyChanged(() => СумНал);
            }
        }

        public double К1
        {
            get
            {
                return _item.К1;
            }
        }

        public double? К2
        {
            get
            {
                return _item.К2;
            }
            // Same pattern as ВФП: the value goes to the item, and bindings on both К2 and СумНал
            // are told to refresh.
            set
            {
                _item.К2 = value;
                RaisePropertyChanged(() => К2);
                RaisePropertyChanged(() => СумНал);
            }
        }

        /// <summary>
        /// Read-only; the view re-reads it only when the ВФП or К2 setter raises its change
        /// notification.
        /// </summary>
        public double? СумНал
        {
            get
            {
                return _item.СумНал;
            }
        }
    }

    /// <summary>
    /// Wizard context for this step, carrying the ИВозможностьПримененияЕНВД input that ContextInit
    /// passes to the calculation.
    /// </summary>
    public class ApplyingENVDCalculationContext
    {
        public ApplyingENVDCalculationContext(ИВозможностьПримененияЕНВД возможностьПримененияЕНВД)
        {
            ВозможностьПримененияЕНВД = возможностьПримененияЕНВД;
        }

        public ИВозможностьПримененияЕНВД ВозможностьПримененияЕНВД { get; private set; }
    }

    public class ApplyingENVDCalculationViewModel : WithCommandsViewModel, IWizardContextProvider<ApplyingENVDCalculationContext>, INavigationAware, IRegionMemberLifetime
    {
        private IEventAggregator _eventAggregator;
        private IRegionManager _regionManager;

        private bool _isIndividual;
        private ApplyingENVDCalculationAdapter _adapter;
        private bool _isBusy;
        private IEnvdApplicabilityService _envdApplicabilitySrv;
        private ИРасчетЕНВД _result;
        private string _businessTypeValue;

        private ISerializableDictionaryService _dicService;

        public ApplyingENVDCalculationViewModel(IEventAggregator eventAggregator, IRegionManager regionManager,
            IEnvdApplicabilityService envdApplicabilitySrv, ISerializableDictionaryService dicService)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _envdApplicabilitySrv = envdApplicabilitySrv;
            _dicService = dicService;

            ConfigureCommands();
        }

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

        public ApplyingENVDCalculationAdapter Adapter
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

        #region INavigationAware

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

        #endregion

        #region IRegionMemberLifetime

        /// <summary>
        /// False makes Prism remove the view from its region once it is deactivated instead of
        /// keeping it alive.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        #endregion

        #region Commands

        private void ConfigureCommands()
        {
        }

        #endregion

        /// <summary>
        /// Returns at once. The service call and adapter construction run on a thread-pool task,
        /// and only the property assignments are posted to the UI thread, since they raise
        /// notifications for bound controls. An exception from the work goes to onErrorCallback,
        /// which therefore runs on the worker thread; without a callback the failure is dropped and
        /// only IsBusy is reset.
        /// </summary>
        public void ContextInit(ApplyingENVDCalculationContext context, Action<Exception> onErrorCallback)
        {
            IsBusy = true;
            System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        _result = _envdApplicabilitySrv.РасчитатьЕНВД(context.ВозможностьПримененияЕНВД);
                        ApplyingENVDCalculationAdapter adapter = new ApplyingENVDCalculationAdapter(_result);
                        LANBEREL.Utility.WPF.UIThreadDispatcher.Instance.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                            {
                                // Updated only when the result carries a company, otherwise the
                                // flag keeps its previous value; both individual taxpayer types,
                                // with or without workers, count as individual.
                                if (adapter.Item.Компания != null)
                                {
                                    IsIndividual = adapter.Item.Компания.TaxpayerType == LANBEREL.Repository.Enums.TaxpayerTypeEnum.IndividualWithoutWorkers
                                        || adapter.Item.Компания.TaxpayerType == LANBEREL.Repository.Enums.TaxpayerTypeEnum.IndividualWithWorkers;
                                }

                                Adapter = adapter;

                                // Picks the first label whose key parses as a byte equal to ВПД;
                                // keys that fail to parse, such as non-numeric ones or values
                                // above 255, never match. With ВПД = 5 the keys "5" and "05" both
                                // match, and the first entry wins; with no match the value is
                                // null.
                                BusinessTypeValue = _dicService.GetDictionaryByName("BusinessType.xml").EntriesCollection.Where(x => { byte code; return byte.TryParse(x.Key, out code) ? code == Adapter.Item.ВПД : false; }).Select(x => x.Label).FirstOrDefault();
                            }
                            )
                        );
                    }
                    catch (Exception ex)
                    {
                        if (onErrorCallback != null)
                        {
                            onErrorCallback(ex);
                        }
                    }
                    finally
                    {
                        // Posted from finally so the busy flag is cleared on the UI thread on both
                        // the success and the failure path.
                        LANBEREL.Utility.WPF.UIThreadDispatcher.Instance.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                            {
                                IsBusy = false;
                            }
                            )
                        );
                    }
                });
        }
    }
}
