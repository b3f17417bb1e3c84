/*
 * Receives or loads a set of ИПоказателиПримененияЕНВД values for a wizard step and lets the user
 * pick a business type for them. The constructor builds the business-type list once from the
 * dictionary named BusinessType.xml. ContextInit either wraps values already present in the
 * context, or asks the applicability service for a company and year on a worker thread and applies
 * the result on the UI thread. Choosing a list item writes its parsed code into the wrapped item's
 * ВидДеятельностиКод, so selection and data stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using FinancialAnalysis.LogicLayer.Entities;
using FinancialAnalysis.LogicLayer.ENVD;
using System.Threading.Tasks;
using LANBEREL.Utility.WPF;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Two ways into the step: company and year, which make ContextInit load values through the
    /// service, or existing ApplyingParametrs, which are shown directly. ContextInit chooses by
    /// whether ApplyingParametrs is null.
    /// </summary>
    public class ApplyingParametrsENVDContext
    {
        public ApplyingParametrsENVDContext(ICompany company, int year)
        {
            Company = company;
            Year = year;
        }

        public ApplyingParametrsENVDContext(ИПоказателиПримененияЕНВД applyingParametrs)
        {
            ApplyingParametrs = applyingParametrs;
        }

        public ICompany Company { get; private set; }

        public int Year { get; private set; }

        public ИПоказателиПримененияЕНВД ApplyingParametrs { get; private set; }
    }

    public class ApplyingParametrsENVDViewModel : WithCommandsViewModel, IWizardContextProvider<ApplyingParametrsENVDContext>, INavigationAware, IRegionMemberLifetime
    {
        private IEventAggregator _eventAggregator;
        private IRegionManager _regionManager;
        private readonly ISerializableDictionaryService _dicService;

        private bool _isIndividual;
        private TaxAnalysis.TransitionToUSNPart.ПоказателиПримененияЕНВДАдаптер _adapter;
        private bool _isBusy;
        private IEnumerable<BusinessTypeItem> _businessTypeItems;
        private BusinessTypeItem _selectedBusinessTypeItem;
        private IEnvdApplicabilityService _envdApplicabilitySrv;
        private IEnvdApplicabilityForCompany _result;

        /// <summary>
        /// Pairs a dictionary key with its label; Code stays a string and is parsed to a byte only
        /// where it is written to or compared with ВидДеятельностиКод.
        /// </summary>
        public class BusinessTypeItem : BaseViewModel
        {
            private string _code;
            private string _label;

            public BusinessTypeItem(string code, string label)
            {
                Code = code;
                Label = label;
            }

            public string Code
            {
                get
                {
                    return _code;
                }

                private set
                {
                    _code = value;
                    RaisePropertyChanged(() => Code);
                }
            }

            public string Label
            {
                get
                {
                    return _label;
                }

                private set
                {
                    _label = value;
                    RaisePropertyChanged(() => Label);
                }
            }

            /// <summary>
            /// Code "3" with label "X" formats as "3 - X".
            /// </summary>
            public override string ToString()
            {
                return String.Format("{0} - {1}", _code, _label);
            }
        }

        public ApplyingParametrsENVDViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, ISerializableDictionaryService dicService, IEnvdApplicabilityService envdApplicabilitySrv)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _dicService = dicService;
            _envdApplicabilitySrv = envdApplicabilitySrv;

            BusinessTypeItems = _dicService.GetDictionaryByName("BusinessType.xml").EntriesCollection.Select(x => new BusinessTypeItem(x.Key, x.Label));

            ConfigureCommands();
        }

        public IEnumerable<BusinessTypeItem> BusinessTypeItems
        {
            get
            {
                return _businessTypeItems;
            }
            private set
            {
                // Copying into an ObservableCollection runs the lazy Select from the constructor
                // once, so the list holds fixed BusinessTypeItem objects. Without the copy each
                // enumeration would build new objects, and an item found with FirstOrDefault in
                // ContextInit would not be one of the instances the view shows.
                _businessTypeItems = new System.Collections.ObjectModel.ObservableCollection<BusinessTypeItem>(value);
                RaisePropertyChanged(() => BusinessTypeItems);
            }
        }

        public BusinessTypeItem SelectedBusinessTypeItem
        {
            get
            {
                return _selectedBusinessTypeItem;
            }
            // Keeps ВидДеятельностиКод in line with the selection. A code that fails to parse is
            // written as 0, since TryParse sets its out value to 0 on failure, and a null
            // selection writes the first list item's code. While Adapter is null only the field
            // changes, so Adapter must be assigned before the selection for the code to reach the
            // item.
            set
            {
                _selectedBusinessTypeItem = value;
                if (Adapter != null)
                {
                    if (_selectedBusinessTypeItem != null)
                    {
                        byte code = 0;
                        byte.TryParse(value.Code, out code);
                        Adapter.Item.ВидДеятельностиКод = code;
                    }
                    else
                    {
                        byte code = 0;
                        byte.TryParse(BusinessTypeItems.First().Code, out code);
                        Adapter.Item.ВидДеятельностиКод = code;
                    }
                }
                RaisePropertyChanged(() => SelectedBusinessTypeItem);
            }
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

        public TaxAnalysis.TransitionToUSNPart.ПоказателиПримененияЕНВДАдаптер Adapter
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

        /// <summary>
        /// False until a service result exists, so the path that starts from ApplyingParametrs
        /// never reports errors.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                return _result.IsNotNull() ? _result.HasErrors : false;
            }
        }

        public IEnumerable<string> Errors
        {
            get
            {
                return _result.With(e => e.Errors);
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
        /// False makes Prism drop this view from its region once it is deactivated.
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
        /// With ApplyingParametrs present, everything runs synchronously on the caller's thread and
        /// IsBusy stays unchanged. Otherwise the service call runs on a thread-pool task with
        /// IsBusy set around it, and onErrorCallback, if given, is invoked on that worker thread.
        /// </summary>
        public void ContextInit(ApplyingParametrsENVDContext context, Action<Exception> onErrorCallback)
        {
            if (context.ApplyingParametrs != null)
            {
                if (context.ApplyingParametrs.Компания != null)
                {
                    IsIndividual = context.ApplyingParametrs.Компания.TaxpayerType == LANBEREL.Repository.Enums.TaxpayerTypeEnum.IndividualWithoutWorkers
                        || context.ApplyingParametrs.Компания.TaxpayerType == LANBEREL.Repository.Enums.TaxpayerTypeEnum.IndividualWithWorkers;
                }

                Adapter = new Module.Views.TaxAnalysis.TransitionToUSNPart.ПоказателиПримененияЕНВДАдаптер(context.ApplyingParametrs);
                // Selects the entry whose key parses to the item's current ВидДеятельностиКод,
                // falling back to the first entry. With code 7 and keys "1" and "3", nothing
                // matches, so "1" is selected and the setter then overwrites the item's code with
                // 1.
                var selectedItem = BusinessTypeItems.Where(x => { byte code; return byte.TryParse(x.Code, out code) ? code == Adapter.Item.ВидДеятельностиКод : false; }).FirstOrDefault();
                if (selectedItem == null)
                {
                    selectedItem = BusinessTypeItems.FirstOrDefault();
                }

                SelectedBusinessTypeItem = selectedItem;
            }
            else
            {
                IsBusy = true;
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            _result = _envdApplicabilitySrv.GetEnvdApplacabilityForCompany(context.Company, context.Year);
                            TaxAnalysis.TransitionToUSNPart.ПоказателиПримененияЕНВДАдаптер adapter = null;
                            // A result with errors becomes an exception whose message joins the
                            // error strings with single spaces, so "A" and "B" give "A B". It goes
                            // to onErrorCallback, and no UI update is posted.
                            if (!_result.HasErrors)
                            {
                                adapter = new Module.Views.TaxAnalysis.TransitionToUSNPart.ПоказателиПримененияЕНВДАдаптер(_result.Table);
                            }
                            else
                            {
                                throw new Exception(String.Join(" ", _result.Errors.ToArray()));
                            }

                            LANBEREL.Utility.WPF.UIThreadDispatcher.Instance.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                                {
                                    // Both error properties read _result, which was assigned on
                                    // the worker thread, so they are raised here to make bindings
                                    // re-read them.
                                    RaisePropertyChanged(() => HasErrors);
                                    RaisePropertyChanged(() => Errors);
                                    if (!HasErrors)
                                    {
                                        if (adapter.Item.Компания != null)
                                        {
                                            IsIndividual = adapter.Item.Компания.TaxpayerType == LANBEREL.Repository.Enums.TaxpayerTypeEnum.IndividualWithoutWorkers
                                                || adapter.Item.Компания.TaxpayerType == LANBEREL.Repository.Enums.TaxpayerTypeEnum.IndividualWithWorkers;
                                        }

                                        // Adapter is assigned first because the selection setter
                                        // writes to Adapter.Item only when Adapter is set.
                                        // Selecting the first entry then replaces whatever
                                        // ВидДеятельностиКод the loaded table held with that
                                        // entry's code.
                                        Adapter = adapter;
                                        SelectedBusinessTypeItem = BusinessTypeItems.FirstOrDefault();

                                    }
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
                            // Queued from finally so IsBusy drops back to false on the UI thread
                            // whether the load succeeded or failed.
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
}
