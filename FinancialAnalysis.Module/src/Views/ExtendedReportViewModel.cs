/*
 * Drives the extended analysis page: setting ReportType swaps the view shown in the
 * "an:ExtendedReportRegion" region and then republishes the cached calculator through
 * FinancialStabilityDocumentsChanged. The calculator reaches this view model through that same
 * event, which it subscribes to from its constructor and stores in _calculator. Both its
 * subscriptions, to that event and to AnalisysNodeChanged, are dropped when the page is navigated
 * away from or when an AnalisysNodeChanged event arrives. Prism is told through IsNavigationTarget
 * and KeepAlive not to reuse or keep this instance.
 */
namespace FinancialAnalysis.Module.Views
{
    using FinancialAnalysis.LogicLayer.Shared;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;

    using FinancialAnalysis.Module.Enums;
    using FinancialAnalysis.Module.Events;
    using LANBEREL.Utility.Extensions.Prism;
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// ViewModel для страницы с полным анализом.
    /// </summary>
    public class ExtendedReportViewModel : WithCommandsViewModel, INavigationAware, IRegionMemberLifetime
    {
        /// <summary>
        /// Source of both events this view model listens to and of the event it republishes on
        /// every report switch.
        /// </summary>
        private IEventAggregator _eventAggregator;

        /// <summary>
        /// Backing field for ReportType; it holds the enum default until the setter first runs.
        /// </summary>
        private ExtendedReportType _reportType;

        private IRegionManager _regionManager;

        /// <summary>
        /// Last calculator received through FinancialStabilityDocumentsChanged; it is null until
        /// the first such event, and a report switch before then republishes null.
        /// </summary>
        private ICompanyCalculator _calculator;

        /// <summary>
        /// Конструктор ViewModel страницы с полным анализом.
        /// </summary>
        /// <param name="eventASggregator">EventAggregator object.</param>
        /// <param name="regionManager">RegionManager object.</param>
        public ExtendedReportViewModel(IEventAggregator eventASggregator, IRegionManager regionManager)
        {
            this._eventAggregator = eventASggregator;
            this._regionManager = regionManager;
            // Subscribing inside the constructor means a calculator published before any
            // ReportType is chosen is still captured.
            this.Initialize();
        }

        /// <summary>
        /// Свойство, показывающее тип текущего отчета.
        /// </summary>
        public ExtendedReportType ReportType
        {
            get
            {
                return this._reportType;
            }
            set
            {
                this._reportType = value;
                RaisePropertyChanged(() => this.ReportType);

                // условие для загрузки нужной страницы
                switch (this._reportType)
                {
                    // раздел 1
                    case ExtendedReportType.ДинамикаФакторов:                        
                        // Each case navigates the region first and publishes second, so any
                        // subscriber created during that navigation is already registered when the
                        // event fires. While this view model is still subscribed, the publish also
                        // reaches OnQueryChanged here, which stores the same instance again.
                        this._regionManager.NavigateView<DynamicFactorsView>("an:ExtendedReportRegion");
                        this._eventAggregator.GetEvent<FinancialStabilityDocumentsChanged>()
                            .Publish(new FinancialStabilityDocumentsChangedArg(this._calculator));
                        break;
                    case ExtendedReportType.ФинансоваяУстойчивость:
                        this._regionManager.NavigateView<FinancialSoundnessView>("an:ExtendedReportRegion");
                        this._eventAggregator.GetEvent<FinancialStabilityDocumentsChanged>()
                            .Publish(new FinancialStabilityDocumentsChangedArg(this._calculator));
                        break;
                    case ExtendedReportType.РыночнаяУстойчивость:                        
                        this._regionManager.NavigateView<MarketStabilityView>("an:ExtendedReportRegion");
                        this._eventAggregator.GetEvent<FinancialStabilityDocumentsChanged>()
                            .Publish(new FinancialStabilityDocumentsChangedArg(this._calculator));
                        break;
                    case ExtendedReportType.ЛиквидностьБаланса:                        
                        this._regionManager.NavigateView<LiquidityBalanceView>("an:ExtendedReportRegion");
                        this._eventAggregator.GetEvent<FinancialStabilityDocumentsChanged>()
                            .Publish(new FinancialStabilityDocumentsChangedArg(this._calculator));
                        break;
                    case ExtendedReportType.СтоимостьАктивов:
                        this._regionManager.NavigateView<ValuationOfNetAssetsView>("an:ExtendedReportRegion");
                        this._eventAggregator.GetEvent<FinancialStabilityDocumentsChanged>()
                            .Publish(new FinancialStabilityDocumentsChangedArg(this._calculator));
                        break;                    
                    case ExtendedReportType.ДеловаяАктивность:                        
                        this._regionManager.NavigateView<BusinessActivityView>("an:ExtendedReportRegion");
                        this._eventAggregator.GetEvent<FinancialStabilityDocumentsChanged>()
                            .Publish(new FinancialStabilityDocumentsChangedArg(this._calculator));
                        break;
                    // раздел 2
                    case ExtendedReportType.АнализРентабельности:                        
                        this._regionManager.NavigateView<RentabilityAnalysisView>("an:ExtendedReportRegion");
                        this._eventAggregator.GetEvent<FinancialStabilityDocumentsChanged>()
                            .Publish(new FinancialStabilityDocumentsChangedArg(this._calculator));
                        break;                    
                    case ExtendedReportType.Платежеспособность:                        
                        this._regionManager.NavigateView<SolvencyView>("an:ExtendedReportRegion");
                        this._eventAggregator.GetEvent<FinancialStabilityDocumentsChanged>()
                            .Publish(new FinancialStabilityDocumentsChangedArg(this._calculator));
                        break;
                    case ExtendedReportType.ФинансовыеРезультаты:                        
                        this._regionManager.NavigateView<FinancialResultsView>("an:ExtendedReportRegion");
                        this._eventAggregator.GetEvent<FinancialStabilityDocumentsChanged>()
                            .Publish(new FinancialStabilityDocumentsChangedArg(this._calculator));
                        break;
                    default:
                        // Any value not listed above leaves the region deactivated and publishes
                        // nothing.
                        this._regionManager.DeactivateRegion("an:ExtendedReportRegion");
                        break;
                }
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning false makes Prism create a new view for each navigation request instead of
            // reusing this one.
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Leaving the page drops both subscriptions, so this instance stops reacting to later
            // events.
            this.Unsubscribe();
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {

        }

        /// <summary>
        /// False lets the region remove this view once it is deactivated.
        /// </summary>
        public bool KeepAlive
        {
            get
            {
                return false;
            }
        }

        private void Initialize()
        {
            this.InitCommands();
            this.SubscribeEvents();
        }

        #region InitCommands
        private void InitCommands()
        {
            
        }
        #endregion

        #region SubscribeEvents
        private void SubscribeEvents()
        {
            // Handlers are passed as method groups; Unsubscribe relies on passing the same methods
            // to find and remove these subscriptions.
            this._eventAggregator.GetEvent<FinancialStabilityDocumentsChanged>().Subscribe(OnQueryChanged);
            this._eventAggregator.GetEvent<AnalisysNodeChanged>().Subscribe(OnNodeChaged);
        }

        private void Unsubscribe()
        {
            this._eventAggregator.GetEvent<FinancialStabilityDocumentsChanged>().Unsubscribe(OnQueryChanged);
            this._eventAggregator.GetEvent<AnalisysNodeChanged>().Unsubscribe(OnNodeChaged);
        }

        private void OnNodeChaged(AnalisysNodeChangedArg obj)
        {
            // A change of analysis node ends both subscriptions, just as leaving the page does;
            // after that _calculator keeps its last value, and later ReportType switches republish
            // that value.
            this.Unsubscribe();
        }

        private void OnQueryChanged(FinancialStabilityDocumentsChangedArg arg)
        {
            // Only caches the calculator; nothing is recalculated or navigated here.
            this._calculator = arg.Calculator;
        }  
        #endregion
    }
}
