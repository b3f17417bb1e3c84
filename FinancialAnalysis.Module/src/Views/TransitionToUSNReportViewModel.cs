/*
 * Runs the analysis step of the USN transition wizard. TransitionToUSNReportViewModel receives the
 * entered ИПоказателиПереходаНаУСН through TransitionToUSNReportContext and passes them to
 * IUsnTransitionService on a background task. It then publishes the outcome as a
 * TransitionToUSNReportTableAdapter for the view to bind. The adapter and its two nested classes
 * are read-only pass-throughs over the ИВозможностьПереходаНаУСН result and its per-criterion
 * indicators. The wrapped originals stay reachable through Item properties marked
 * [Bindable(false)], which the wizard reads when it moves on to the result step. IsBusy is raised
 * before the computation starts and cleared on the UI dispatcher after it ends, whether it
 * succeeded or failed.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using FinancialAnalysis.LogicLayer.Entities;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using FinancialAnalysis.LogicLayer.USN;
using LANBEREL.Utility.MVVM;
using LANBEREL.Repository.Entities;
using System.Linq.Expressions;
using System.ComponentModel;
using LANBEREL.Infrastructure.DAL.Entities;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Utility.WPF;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Carries the indicators into ContextInit. The wizard builds it from the TransitionParametrs
    /// it stored when the parameters step was left.
    /// </summary>
    public class TransitionToUSNReportContext
    {
        public TransitionToUSNReportContext(ИПоказателиПереходаНаУСН показателиПереходаНаУСН)
        {
            ПоказателиПереходаНаУСН = показателиПереходаНаУСН;
        }
        public ИПоказателиПереходаНаУСН ПоказателиПереходаНаУСН { get; private set; }
    }
    /// <summary>
    /// Wraps one ИВозможностьПереходаНаУСН. Indicators whose Факт is a double come out as
    /// ЧислоПоказательУСН, and those whose Факт is a bool come out as ВысказываниеПоказательУСН.
    /// Компания, Год and ВозможностьПерехода are forwarded unchanged. Because it implements the
    /// same interface, it can stand wherever the original result is expected.
    /// </summary>
    public class TransitionToUSNReportTableAdapter : BaseViewModel, ИВозможностьПереходаНаУСН
    {
        /// <summary>
        /// Assigned only in the constructor. Every getter reads through it, so the adapter always
        /// reflects the wrapped object's current values.
        /// </summary>
        private ИВозможностьПереходаНаУСН _item;

        public TransitionToUSNReportTableAdapter(ИВозможностьПереходаНаУСН item)
        {
            _item = item;
        }

        /// <summary>
        /// Hidden from binding. The wizard reads Adapter.Item to store the raw result in its
        /// context when it leaves the analysis step forward.
        /// </summary>
        [Bindable(false)]
        public ИВозможностьПереходаНаУСН Item
        {
            get { return _item; }
        }

        public ICompany Компания
        {
            get { return _item.Компания; }
        }

        public Int32 Год
        {
            get { return _item.Год; }
        }

        /// <summary>
        /// A null indicator passes through as null instead of being wrapped. Each read builds a new
        /// wrapper, so two reads return different instances over the same indicator. The other
        /// numeric indicator properties below follow the same pattern.
        /// </summary>
        public ИЧислоПоказатель ПоДоходу9Мес
        {
            get
            {
                if (_item.ПоДоходу9Мес == null)
                {
                    return null;
                }
                return new ЧислоПоказательУСН(_item.ПоДоходу9Мес);
            }
        }

        public ИЧислоПоказатель ПоСреднейЧислиностиРаботников
        {
            get
            {
                if (_item.ПоСреднейЧислиностиРаботников == null)
                {
                    return null;
                }
                return new ЧислоПоказательУСН(_item.ПоСреднейЧислиностиРаботников);
            }
        }

        public ИЧислоПоказатель ПоОстаточнойСтоимости
        {
            get
            {
                if (_item.ПоОстаточнойСтоимости == null)
                {
                    return null;
                }
                return new ЧислоПоказательУСН(_item.ПоОстаточнойСтоимости);
            }
        }

        /// <summary>
        /// Same null pass-through as the numeric indicators, but the value is wrapped in
        /// ВысказываниеПоказательУСН, whose Факт and ДопустимоеЗначение are booleans.
        /// </summary>
        public ИВысказываниеПоказатель ПоФилиаламПредствительствам
        {
            get
            {
                if (_item.ПоФилиаламПредствительствам == null)
                {
                    return null;
                }
                return new ВысказываниеПоказательУСН(_item.ПоФилиаламПредствительствам);
            }
        }

        public ИВысказываниеПоказатель ПоБанковскойДеятельности
        {
            get
            {
                if (_item.ПоБанковскойДеятельности == null)
                {
                    return null;
                }
                return new ВысказываниеПоказательУСН(_item.ПоБанковскойДеятельности);
            }
        }

        public ИВысказываниеПоказатель ПоПенсионномуФонду
        {
            get
            {
                if (_item.ПоПенсионномуФонду == null)
                {
                    return null;
                }
                return new ВысказываниеПоказательУСН(_item.ПоПенсионномуФонду);
            }
        }

        public ИВысказываниеПоказатель ПоСтраховойКомпании
        {
            get
            {
                if (_item.ПоСтраховойКомпании == null)
                {
                    return null;
                }
                return new ВысказываниеПоказательУСН(_item.ПоСтраховойКомпании);
            }
        }

        public ИВысказываниеПоказатель ПоУчастникуРынкаЦенныхБумаг
        {
            get
            {
                if (_item.ПоУчастникуРынкаЦенныхБумаг == null)
                {
                    return null;
                }
                return new ВысказываниеПоказательУСН(_item.ПоУчастникуРынкаЦенныхБумаг);
            }
        }

        public ИВысказываниеПоказатель ПоПодакцизамИлиДобычиИскопаемых
        {
            get
            {
                if (_item.ПоПодакцизамИлиДобычиИскопаемых == null)
                {
                    return null;
                }
                return new ВысказываниеПоказательУСН(_item.ПоПодакцизамИлиДобычиИскопаемых);
            }
        }

        public ИВысказываниеПоказатель ПоПроведениюАзартныхИгр
        {
            get
            {
                if (_item.ПоПроведениюАзартныхИгр == null)
                {
                    return null;
                }
                return new ВысказываниеПоказательУСН(_item.ПоПроведениюАзартныхИгр);
            }
        }

        public ИВысказываниеПоказатель ПоУчастникамРазделаПродукции
        {
            get
            {
                if (_item.ПоУчастникамРазделаПродукции == null)
                {
                    return null;
                }
                return new ВысказываниеПоказательУСН(_item.ПоУчастникамРазделаПродукции);
            }
        }

        public ИВысказываниеПоказатель ПоЧастнымНотариусамАдвокатам
        {
            get
            {
                if (_item.ПоЧастнымНотариусамАдвокатам == null)
                {
                    return null;
                }
                return new ВысказываниеПоказательУСН(_item.ПоЧастнымНотариусамАдвокатам);
            }
        }

        public ИВысказываниеПоказатель ПоПрименениюЕСХН
        {
            get
            {
                if (_item.ПоПрименениюЕСХН == null)
                {
                    return null;
                }
                return new ВысказываниеПоказательУСН(_item.ПоПрименениюЕСХН);
            }
        }

        public ИВысказываниеПоказатель ПоДоляУчастияДругихОрганизаций
        {
            get
            {
                if (_item.ПоДоляУчастияДругихОрганизаций == null)
                {
                    return null;
                }
                return new ВысказываниеПоказательУСН(_item.ПоДоляУчастияДругихОрганизаций);
            }
        }

        public ИВысказываниеПоказатель ПоКазеннамБюджетнымУчреждениям
        {
            get
            {
                if (_item.ПоКазеннамБюджетнымУчреждениям == null)
                {
                    return null;
                }
                return new ВысказываниеПоказательУСН(_item.ПоКазеннамБюджетнымУчреждениям);
            }
        }

        public ИВысказываниеПоказатель ПоИностраннымОрганизациям
        {
            get
            {
                if (_item.ПоИностраннымОрганизациям == null)
                {
                    return null;
                }
                return new ВысказываниеПоказательУСН(_item.ПоИностраннымОрганизациям);
            }
        }

        /// <summary>
        /// Forwarded as is. The result step reads the same flag from the unwrapped Item, not from
        /// this adapter.
        /// </summary>
        public Boolean ВозможностьПерехода
        {
            get { return _item.ВозможностьПерехода; }
        }

        /// <summary>
        /// Read-only view of a numeric indicator. Соответствие is taken from the wrapped indicator;
        /// no comparison of Факт against ДопустимоеЗначение is done here.
        /// </summary>
        public class ЧислоПоказательУСН : BaseViewModel, ИЧислоПоказатель
        {
            private ИЧислоПоказатель _item;

            public ЧислоПоказательУСН(ИЧислоПоказатель item)
            {
                _item = item;
            }

            [Bindable(false)]
            public ИЧислоПоказатель Item
            {
                get { return _item; }
            }

            public double Факт
            {
                get { return _item.Факт; }
            }

            public double ДопустимоеЗначение
            {
                get { return _item.ДопустимоеЗначение; }
            }

            public bool Соответствие
            {
                get { return _item.Соответствие; }
            }
        }

        /// <summary>
        /// Boolean counterpart of ЧислоПоказательУСН. It likewise forwards the wrapped values and
        /// computes nothing itself.
        /// </summary>
        public class ВысказываниеПоказательУСН : BaseViewModel, ИВысказываниеПоказатель
        {
            private ИВысказываниеПоказатель _item;

            public ВысказываниеПоказательУСН(ИВысказываниеПоказатель item)
            {
                _item = item;
            }

            [Bindable(false)]
            public ИВысказываниеПоказатель Item
            {
                get { return _item; }
            }

            public bool Факт
            {
                get { return _item.Факт; }
            }

            public bool ДопустимоеЗначение
            {
                get { return _item.ДопустимоеЗначение; }
            }

            public bool Соответствие
            {
                get { return _item.Соответствие; }
            }
        }
    }

    /// <summary>
    /// Adapter stays null until the background computation started by ContextInit posts its result
    /// back to the UI thread.
    /// </summary>
    public class TransitionToUSNReportViewModel : WithCommandsViewModel, IWizardContextProvider<TransitionToUSNReportContext>, INavigationAware, IRegionMemberLifetime
    {
        private IEventAggregator _eventAggregator;
        private ICompany _company;
        private IRegionManager _regionManager;
        private string _companyName;
        private bool _isBusy;
        private TransitionToUSNReportTableAdapter _adapter;
        private IUsnTransitionService _usnTransitionService;
        /// <summary>
        /// Written on the worker thread inside ContextInit. The same object becomes Adapter.Item
        /// once it is posted to the UI.
        /// </summary>
        private ИВозможностьПереходаНаУСН _result;
		private bool _isIndividual;

        public TransitionToUSNReportViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IUsnTransitionService usnTransitionService)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _usnTransitionService = usnTransitionService;
            ConfigureCommands();
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

		/// <summary>
		/// True when the result's company has either individual taxpayer type. It is set in the
		/// same UI post as Adapter and is left unchanged when the result has no company.
		/// </summary>
		public bool IsIndividual
        {
            get { return _isIndividual; }
            private set
            {
                _isIndividual = value;
                RaisePropertyChanged(() => IsIndividual);
            }
        }

        public TransitionToUSNReportTableAdapter Adapter
        {
            get { return _adapter; }
            private set
            {
                _adapter = value;
                RaisePropertyChanged(() => Adapter);
            }
        }

		public string CompanyName
		{
			get { return _companyName; }
			private set
			{
				_companyName = value;
				RaisePropertyChanged(() => CompanyName);
			}
		}

		public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
			if (_company != null)
            {
                CompanyName = _company.CompanyFullName;
            }
        }

        /// <summary>
        /// Returning false tells Prism to remove this view from its region once it is deactivated.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        private void ConfigureCommands()
        {
        }

        #region IWizardContextProvider

        /// <summary>
        /// Called by the wizard right after it navigates to the step view. The method returns
        /// immediately and the service call runs on a task. The adapter and the busy flag are
        /// posted back through UIThreadDispatcher, because bound properties are changed there.
        /// </summary>
        public void ContextInit(TransitionToUSNReportContext context, Action<Exception> onErrorCallback)
        {
            IsBusy = true;         
            Task.Factory.StartNew( 
                () =>
                {
                    try
                    {
                        // If the service throws, no adapter is built and Adapter keeps its
                        // previous value; the exception goes to onErrorCallback instead.
                        _result = _usnTransitionService.ВозможностьПереходаПоПоказателю(context.ПоказателиПереходаНаУСН);
						TransitionToUSNReportTableAdapter adapter = new TransitionToUSNReportTableAdapter(_result);
                        // The adapter is built on the worker thread but assigned only on the UI
                        // thread, so IsIndividual and Adapter change in the same dispatcher
                        // operation.
                        UIThreadDispatcher.Instance.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(() =>
                        {
							if (adapter.Item.Компания != null)
							{
								// Example: a company with TaxpayerType IndividualWithWorkers gives
								// true; any type other than the two individual ones gives false.
								IsIndividual = adapter.Item.Компания.TaxpayerType == TaxpayerTypeEnum.IndividualWithoutWorkers || adapter.Item.Компания.TaxpayerType == TaxpayerTypeEnum.IndividualWithWorkers;
							}

							Adapter = adapter;                                                        
                        }));
                    }
                    catch (Exception ex)
                    {
                        // This runs on the worker thread. The wizard's ErrorCallback posts its own
                        // work to the UI dispatcher.
                        if (onErrorCallback != null)
                        {
                            onErrorCallback(ex);
                        }
                    }
                    finally
                    {
                        // Posted from finally, so IsBusy is cleared both after a successful
                        // computation and after an exception.
                        UIThreadDispatcher.Instance.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(() =>
                        {
                            IsBusy = false;
                        }));
                    }
                });
        }
        #endregion
    }
}
