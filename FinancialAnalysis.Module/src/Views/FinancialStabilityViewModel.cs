/*
 * Shows a financial stability report as a table and a chart. Each
 * FinancialStabilityDocumentsChanged event starts a background calculation through the event's
 * calculator. The UI thread then fills the table rows and hands indicator values and year labels
 * to the chart view model. GoBack uses the navigation journal captured in OnNavigatedTo.
 * ShowDetails raises InfoDialog with texts looked up in the dictionaries filled by Initialize.
 * Both subscriptions end on navigating away or on any node change, and Prism builds a fresh
 * instance for each navigation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using System.Windows.Threading;
using FinancialAnalysis.LogicLayer.Chart;
using FinancialAnalysis.LogicLayer.FinancialStability;
using FinancialAnalysis.LogicLayer.Shared;
using FinancialAnalysis.Module.Events;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Events;
using TORDALOR.Utility.Misc;
using LANBEREL.Resources.Analysis;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.WPF;

namespace FinancialAnalysis.Module.Views
{
    internal class FinancialStabilityViewModel : WithCommandsViewModel, IFinancialStabilityViewModel
    {
        private IEventAggregator _eventASggregator;
        private ICompanyReport<ИТаблицаПоказателейФС> _stability;
        private ObservableCollection<IAnalysisTableAdapter> _table;
        private IRegionNavigationJournal _journal;
        private DelegateCommand _goBack;
        private Dictionary<string, TORDALOR.Utility.Misc.Tuple<string, string>> _paramsDescription;
        private Dictionary<КлассФС, string> _classDescription;
        private IChartViewModel _chartViewModel;
        private Dictionary<string, DiagramConfig> _diagramsConfiguration;
        /// <summary>
        /// Source for the latest query; each new query cancels it and replaces it, so older queries
        /// see cancellation.
        /// </summary>
        private System.Threading.CancellationTokenSource _cts;
        private bool _isBusy;

        public FinancialStabilityViewModel(IEventAggregator eventASggregator,
                                            IChartViewModel chartViewModel,
                                            IAnalysisChartConfiguration configuration)
        {
            _eventASggregator = eventASggregator;
            _chartViewModel = chartViewModel;
            _diagramsConfiguration = configuration.ParamsConfig;

            _chartViewModel.ChartHeight = 182;
            _chartViewModel.ChartWidth = 584;

            Initialize();
        }

        public IEnumerable<IAnalysisTableAdapter> StabilityTable
        {
            get
            {
                return _table;
            }
        }

        /// <summary>
        /// False until a report has arrived, so the view shows no errors before the first
        /// calculation.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                return _stability.IsNotNull() ? _stability.HasErrors : false;
            }
        }

        public IEnumerable<string> Errors
        {
            get
            {
                return _stability.With(e => e.Errors);
            }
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

        public UserDialogRequest InfoDialog
        {
            get;
            private set;
        }

        public IChartViewModel ChartViewModel
        {
            get
            {
                return _chartViewModel;
            }
        }

        #region INavigationAware

        /// <summary>
        /// Together with KeepAlive false, Prism never reuses this instance.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            Unsubscribe();
        }

        /// <summary>
        /// The journal only becomes available here, so GoBack stays disabled until the first
        /// navigation. Raising CanExecuteChanged lets the bound button re-query it.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _journal = navigationContext.NavigationService.Journal;

            _goBack.RaiseCanExecuteChanged();
        }

        public bool KeepAlive
        {
            get { return false; }
        }
        #endregion

        #region private

        /// <summary>
        /// Keys К1 to К6 must match each indicator's Наименование. OnShowDetails and
        /// FillDiagramInfo index by that name and throw KeyNotFoundException for any other name.
        /// </summary>
        private void Initialize()
        {
            InitCommands();
            SubscribeEvents();

            InfoDialog = new UserDialogRequest();
            _paramsDescription = new Dictionary<string, TORDALOR.Utility.Misc.Tuple<string, string>>();
            _paramsDescription["К4"] = new TORDALOR.Utility.Misc.Tuple<string, string>("Абсолютная ликвидность", Text.K4_Text);
            _paramsDescription["К5"] = new TORDALOR.Utility.Misc.Tuple<string, string>("Срочная ликвидность", Text.K5_Text);
            _paramsDescription["К6"] = new TORDALOR.Utility.Misc.Tuple<string, string>("Текущая ликвидность", Text.K6_Text);
            _paramsDescription["К1"] = new TORDALOR.Utility.Misc.Tuple<string, string>("Общая финансовая независимость", Text.K1_Text);
            _paramsDescription["К2"] = new TORDALOR.Utility.Misc.Tuple<string, string>("Финансовая независимость в части оборотных активов", Text.K2_Text);
            _paramsDescription["К3"] = new TORDALOR.Utility.Misc.Tuple<string, string>("Финансовая независимость в части запасов", Text.K3_Text);

            _classDescription = new Dictionary<КлассФС, string>();
            // Every defined КлассФС value gets its friendly name, so the lookups in Map and
            // OnShowDetails succeed for any defined class.
            foreach (var pattern in Enum.GetValues(typeof(КлассФС)))
            {
                    _classDescription[(КлассФС)pattern] = ((Enum)pattern).FriendlyName();
            }

            _table = new ObservableCollection<IAnalysisTableAdapter>();
        }

        private void InitCommands()
        {
            // CanExecute is false while no journal has been captured, so Execute never reaches a
            // null journal through the button.
            _goBack = new DelegateCommand(() => { _journal.GoBack(); },
                                            () => _journal.IsNotNull() && _journal.CanGoBack);

            // Кнопка Назад
            _commands["GoBack"] = _goBack;
            _commands["ShowDetails"] = new DelegateCommand<object[]>(OnShowDetails);
        }

        /// <summary>
        /// Expects an array whose first element is the row index as an int and whose second is the
        /// ИПоказательФС. Other shapes throw on the casts or on the indexing.
        /// </summary>
        private void OnShowDetails(object[] arg)
        {
            int index = (int)arg[0];

            var param = (ИПоказательФС)arg[1];
            var description = _paramsDescription[param.Наименование];
            var clas = param.КлассФинансовойСтабильности;
            var classDescription = _classDescription[clas];

            IParamInfoAdapter paramInfoVM = new ParamInfoAdapter(index, description.First, description.Second, 
                                                   param.Значение, param.Баллы, clas, classDescription);
            InfoDialog.Raise(paramInfoVM);
        }

        private void SubscribeEvents()
        {
            _eventASggregator.GetEvent<FinancialStabilityDocumentsChanged>().Subscribe(OnQueryChanged);
            _eventASggregator.GetEvent<AnalisysNodeChanged>().Subscribe(OnNodeChaged);
        }

        private void Unsubscribe()
        {
            _eventASggregator.GetEvent<FinancialStabilityDocumentsChanged>().Unsubscribe(OnQueryChanged);
            _eventASggregator.GetEvent<AnalisysNodeChanged>().Unsubscribe(OnNodeChaged);
        }

        /// <summary>
        /// Any node change detaches both handlers, so later document changes no longer reach this
        /// instance.
        /// </summary>
        private void OnNodeChaged(AnalisysNodeChangedArg obj)
        {
            Unsubscribe();
        }

        private void OnQueryChanged(FinancialStabilityDocumentsChangedArg arg)
        {
            // Cancelling the previous source marks any earlier query as superseded before the new
            // source replaces it.
            if (_cts != null)
                _cts.Cancel();

            _cts = new System.Threading.CancellationTokenSource();
            IsBusy = true;
            // The cancellation token stops the task before it starts; a calculation already
            // running still finishes, but its report is dropped once a newer query exists.
            var token = _cts.Token;
            // Chain: the calculation runs in the background, the first continuation checks the
            // outcome and posts the UI update, and the last continuation resets IsBusy. Both
            // continuations use this query's token. When a newer query cancels it, this query
            // skips them and the newer one resets IsBusy. IsBusy is reset once the update has been
            // posted, not once it has run.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                return arg.Calculator.GetReport<ИТаблицаПоказателейФС>();
            }, token)
            .ContinueWith(t =>
            {
                // A cancelled or failed calculation leaves the table and chart untouched. A
                // failure is published as an application error.
                if (t.IsCanceled)
                    return;

                if (t.IsFaulted)
                {
                    _eventASggregator.GetEvent<ApplicationErrorEvent>().Publish(t.Exception);
                    return;
                }

                var report = t.Result;

                // _table is an ObservableCollection bound to the view, and WPF rejects changes to
                // it from a background thread, so the update is posted to the UI dispatcher.
                UIThreadDispatcher.Instance.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    // Drops a report whose query was superseded between the task finishing and
                    // this callback running.
                    if (token.IsCancellationRequested)
                        return;

                    _stability = report;
                    RaisePropertyChanged(() => HasErrors);
                    RaisePropertyChanged(() => Errors);
                    // The table is cleared even when the report has errors, so old rows are not
                    // shown next to new errors.
                    _table.Clear();
                    if (!HasErrors)
                    {
                        _table.AddRange(_stability.Table.Select(Map));

                        if (t.IsCanceled)
                            return;

                        // Sorting by Год keeps the chart values and the year labels in the same
                        // left-to-right order.
                        var orderedStabilityTable = _stability.Table.OrderBy(e => e.Год).ToList();

                        var diagramsValues = GetChartValues(orderedStabilityTable);
                        var diagramsDescription = FillDiagramInfo(orderedStabilityTable, _paramsDescription.ToDictionary(e => e.Key, e => e.Value.First));

                        if (t.IsCanceled)
                            return;

                        _chartViewModel.Init(diagramsDescription, diagramsValues);
                    }
                }));
            }, _cts.Token)
            .ContinueWith(t => IsBusy = false, _cts.Token);
        }

        /// <summary>
        /// Pairs each row with the friendly name of its КлассФинансовойСтабильности.
        /// </summary>
        private IAnalysisTableAdapter Map(ИТаблицаПоказателейФС table)
        {
            return new AnalysisTableAdapter(table, _classDescription[table.КлассФинансовойСтабильности]);
        }

        /// <summary>
        /// Builds one chart entry for each of К1 to К6. The key holds that indicator's values
        /// across all rows, and the value is its display title. The name comes from the first row,
        /// so an empty input throws.
        /// </summary>
        private Dictionary<DiagrammInfo, string> FillDiagramInfo(IEnumerable<ИТаблицаПоказателейФС> diagramsData,
                                                                 Dictionary<string, string> description)
        {
            var indicators = new[]
            {
                diagramsData.Select(e => e.К1),
                diagramsData.Select(e => e.К2),
                diagramsData.Select(e => e.К3),
                diagramsData.Select(e => e.К4),
                diagramsData.Select(e => e.К5),
                diagramsData.Select(e => e.К6)
            };

            var result = new Dictionary<DiagrammInfo, string>();
            foreach (var indicator in indicators)
            {
                var name = indicator.First().Наименование;
                result[CreateDiagramInfo(indicator, name)] = description[name];
            }
            return result;
        }

        /// <summary>
        /// Keeps the input order of values and takes the chart settings from the configuration
        /// entry named by key, which must exist.
        /// </summary>
        private DiagrammInfo CreateDiagramInfo(IEnumerable<ИПоказательФС> param, string key)
        {
            var values = param.Select(e => e.Значение).ToArray();
            return new DiagrammInfo(values, _diagramsConfiguration[key]);
        }

        /// <summary>
        /// Produces one label per row plus a forecast year after them. For rows 2010, 2011 and 2012
        /// the result is 2010, 2011, 2012, 2013. Rows must already be sorted by year, and empty
        /// input throws at Max.
        /// </summary>
        private static string[] GetChartValues(IEnumerable<ИТаблицаПоказателейФС> diagramsData)
        {
            var firstYear = diagramsData.Select(e => e.Год).Max() + 1;// прогнозные значения
            var values = new string[diagramsData.Count() + 1];
            values[values.Length - 1] = firstYear.ToString();
            diagramsData.Select(e => e.Год.ToString())
                        .ToArray().CopyTo(values, 0);
            return values;
        }
        #endregion
    }
}
