/*
 * Loads a credit-standing report on a background task whenever a documents-changed event arrives,
 * then on the UI thread publishes its errors, refills the table collection and hands six chart
 * series to the shared chart view model. The constructor subscribes to the events; leaving the
 * view or a node change drops both subscriptions. Each new query cancels the previous token
 * source, and the dispatcher callback checks its own captured token, so a result that arrives
 * after a newer query is dropped. The navigation journal is captured in OnNavigatedTo so the
 * GoBack command can become executable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows.Threading;
using System.Threading.Tasks;
using LANBEREL.Utility.Extensions.EnumExtensions;
using FinancialAnalysis.LogicLayer;
using FinancialAnalysis.LogicLayer.CreditStanding;
using FinancialAnalysis.LogicLayer.Shared;
using FinancialAnalysis.Module.Events;
using FinancialAnalysis.LogicLayer.Chart;
using LANBEREL.Infrastructure.Interface.Events;

namespace FinancialAnalysis.Module.Views
{
	internal class CreditStandingViewModel : WithCommandsViewModel, ICreditStandingViewModel
	{
		#region Fileds

		/// <summary>
		/// Used to subscribe and unsubscribe the two events and to publish load failures as
		/// application errors.
		/// </summary>
		private readonly IEventAggregator _eventASggregator;
		private readonly IChartViewModel _chartViewModel;

		private ObservableCollection<ICreditStandingTableAdapter> _table;
		/// <summary>
		/// Latest loaded report; null until the first load reaches the dispatcher, so HasErrors
		/// reads false and Errors is read from this value.
		/// </summary>
		private ICompanyReport<ИТаблицаПоказателейСКС> _creditStanding;
		/// <summary>
		/// Keys must match the Наименование of each indicator in the report, because
		/// FillDiagramInfo indexes this dictionary directly and a missing key throws
		/// KeyNotFoundException.
		/// </summary>
		private Dictionary<string, string> _paramsDescription;

		private IRegionNavigationJournal _journal;
		private DelegateCommand _goBack;

		/// <summary>
		/// Chart settings keyed by indicator name; CreateDiagramInfo indexes it directly, so every
		/// indicator name in the report needs an entry.
		/// </summary>
		private readonly Dictionary<string, DiagramConfig> _diagramsConfiguration;
		/// <summary>
		/// Filled for every value of the enum, so Map finds a caption for any defined class value.
		/// </summary>
		private Dictionary<КлассСКС, string> _classDescription;

		private bool _isBusy;
		/// <summary>
		/// Belongs to the most recent query; it is replaced on each documents-changed event.
		/// </summary>
		private CancellationTokenSource _cts;

		#endregion

		#region .ctor

		public CreditStandingViewModel(IEventAggregator eventASggregator, IChartViewModel chartViewModel, IAnalysisChartConfiguration configuration)
		{
			_eventASggregator = eventASggregator;
			_chartViewModel = chartViewModel;

			_diagramsConfiguration = configuration.ParamsConfig;

			// The chart size is fixed here, before any data is pushed to the chart view model.
			_chartViewModel.ChartHeight = 182;
			_chartViewModel.ChartWidth = 457;

			// Must run in the constructor: it creates _goBack, which OnNavigatedTo calls
			// RaiseCanExecuteChanged on.
			Initialize();
		}

		#endregion

		#region ViewModel

		public IEnumerable<ICreditStandingTableAdapter> SberbankTable { get { return _table; } }

		public bool HasErrors
		{
			get { return _creditStanding.IsNotNull() && _creditStanding.HasErrors; }
		}

		public IEnumerable<string> Errors
		{
			get { return _creditStanding.With(e => e.Errors); }
		}

		public IChartViewModel ChartViewModel { get { return _chartViewModel; } }
		public bool IsBusy
		{
			get { return _isBusy; }
			private set
			{
				_isBusy = value;
				RaisePropertyChanged(() => IsBusy);
			}
		}
		#endregion

		#region INavigationAware

		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			// Returning false makes Prism create a new instance for each navigation instead of
			// reusing this one.
			return false;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
			Unsubscribe();
		}

		public void OnNavigatedTo(NavigationContext navigationContext)
		{
			// The journal is null until now, so the command's CanExecute is re-evaluated once it
			// is stored.
			_journal = navigationContext.NavigationService.Journal;
			_goBack.RaiseCanExecuteChanged();
		}

		#endregion

		#region IRegionMemberLifetime

		public bool KeepAlive
		{
			// With false, Prism removes the view from the region when it is deactivated.
			get { return false; }
		}

		#endregion

		#region Private Methods

		private void Initialize()
		{
			InitCommands();

			SubscribeEvents();

			_paramsDescription = new Dictionary<string, string>();

			_paramsDescription["К1"] = "Абсолютная ликвидность";
			_paramsDescription["К2"] = "Критическая оценка";
			_paramsDescription["К3"] = "Текущая ликвидность";
			_paramsDescription["К4"] = "Соотношение собственных и заемных средств";
			_paramsDescription["К5"] = "Рентабельность";
			_paramsDescription["S"] = "Рейтинговое число";

			_classDescription = new Dictionary<КлассСКС, string>();
			var keys = Enum.GetValues(typeof(КлассСКС));

			foreach (КлассСКС key in keys)
			{ _classDescription[key] = key.FriendlyName(); }

			_table = new ObservableCollection<ICreditStandingTableAdapter>();
		}

		private void InitCommands()
		{
			// GoBack becomes executable only after a journal is set and it has an entry to return
			// to.
			_goBack = new DelegateCommand(() => _journal.GoBack(),
				                          () => _journal.IsNotNull() && _journal.CanGoBack);

			// Registered in the base class command dictionary under the key GoBack.
			_commands["GoBack"] = _goBack;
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

		private void OnNodeChaged(AnalisysNodeChangedArg obj)
		{
			// After a node change this instance stops reacting to further document changes.
			Unsubscribe();
		}

		private void OnQueryChanged(FinancialStabilityDocumentsChangedArg arg)
		{
			// Cancels the previous load; its dispatcher callback then sees its token cancelled and
			// leaves the view state untouched.
			if (_cts != null) { _cts.Cancel(); }
			_cts = new CancellationTokenSource();
			// Captured locally because _cts is replaced by the next query and the callback must
			// check the token of its own query.
			var token = _cts.Token;

			IsBusy = true;

			Task.Factory.StartNew(
				() =>
				{
					// Получаем данные
					return arg.Calculator.GetReport<ИТаблицаПоказателейСКС>();
				}, _cts.Token)
 				.ContinueWith((t) =>
				{
					// Fires when the token was cancelled before the report task started.
					if (t.IsCanceled)
					{ return; }

					if (t.IsFaulted)
					{
						// On failure the exception goes to the application error event and the
						// table, chart and report stay as they were.
						_eventASggregator.GetEvent<ApplicationErrorEvent>().Publish(t.Exception);
						return;
					}

					var report = t.Result;
					// The bound collection, the properties and the chart are changed on the UI
					// dispatcher.
					UIThreadDispatcher.Instance.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
						{
							if (token.IsCancellationRequested) { return; }
							// Assigned before the notifications so HasErrors and Errors read the
							// new report.
							_creditStanding = report;

							// Публикуем ошибки
							RaisePropertyChanged(() => HasErrors);
							RaisePropertyChanged(() => Errors);

							// Cleared even when the report has errors, so rows from an earlier
							// report disappear.
							_table.Clear();

							// Выясняем, можно ли рисовать графики (отсутствует ошибки).
							// И отображаем их ТОЛЬКО В случае отсутствия ошибок.
							if (!HasErrors)
							{
								// Данные для таблицы
								_table.AddRange(_creditStanding.Table.Select(Map));

								if (t.IsCanceled) { return; }

								// Получаем линейный список записей (для удобства работы)
								var diagramsData = _creditStanding.Table.OrderBy(e => e.Год).ToList();

								// Настраиваем значения для оси X
								var chartValues = GetChartValues(diagramsData);

								// Создаем данные для диаграмм
								var diangrammInfos = FillDiagramInfo(diagramsData, _paramsDescription);

								if (t.IsCanceled) { return; }

								// Публикуем данные
								_chartViewModel.Init(diangrammInfos, chartValues);
							}
					}));
				}, _cts.Token)
				.ContinueWith(t => IsBusy = false, _cts.Token);
		}

		private ICreditStandingTableAdapter Map(ИТаблицаПоказателейСКС table)
		{
			// The row caption is looked up from the report's class value in the precomputed
			// dictionary.
			return new CreditStandingTableAdapter(table, _classDescription[table.S.КлассПоМетодуСбербанк]);
		}

		private static string[] GetChartValues(IEnumerable<ИТаблицаПоказателейСКС> diagramsData)
		{
			// Example: years 2012, 2013, 2014 give maxYear 2015 and the labels 2012, 2013, 2014,
			// 2015; the extra slot is the year after the last one. Empty input makes Max throw
			// InvalidOperationException.
			int maxYear = diagramsData.Select(e => e.Год).Max() + 1;

			int arrCount = diagramsData.Count();
			var values = new string[arrCount + 1];

			values[values.Length - 1] = maxYear.ToString();
			// Fills the first arrCount slots in input order; the caller sorts by year beforehand.
			diagramsData.Select(e => e.Год.ToString()).ToArray().CopyTo(values, 0);

			return values;
		}

		/// <summary>
		/// Builds one chart entry for each of the six indicators К1 to К5 and S; each caption is
		/// looked up by the name of the first item in that series. Empty input makes First throw.
		/// </summary>
		private Dictionary<DiagrammInfo, string> FillDiagramInfo(IEnumerable<ИТаблицаПоказателейСКС> diagramsData, Dictionary<string, string> description)
		{
			var params_К1 = diagramsData.Select(e => e.К1);
			var params_К2 = diagramsData.Select(e => e.К2);
			var params_К3 = diagramsData.Select(e => e.К3);
			var params_К4 = diagramsData.Select(e => e.К4);
			var params_К5 = diagramsData.Select(e => e.К5);
			var params_S = diagramsData.Select(e => e.S);

			var result = new Dictionary<DiagrammInfo, string>();

			var arg_К1 = params_К1.First().Наименование;
			result[CreateDiagramInfo(params_К1, arg_К1)] = description[arg_К1];

			var arg_К2 = params_К2.First().Наименование;
			result[CreateDiagramInfo(params_К2, arg_К2)] = description[arg_К2];

			var arg_К3 = params_К3.First().Наименование;
			result[CreateDiagramInfo(params_К3, arg_К3)] = description[arg_К3];

			var arg_К4 = params_К4.First().Наименование;
			result[CreateDiagramInfo(params_К4, arg_К4)] = description[arg_К4];

			var arg_К5 = params_К5.First().Наименование;
			result[CreateDiagramInfo(params_К5, arg_К5)] = description[arg_К5];

			var arg_S = params_S.First().Наименование;
			result[CreateDiagramInfo(params_S, arg_S)] = description[arg_S];

			return result;
		}

		/// <summary>
		/// Values keep the order of the input sequence, so the points line up with the year labels
		/// from GetChartValues.
		/// </summary>
		private DiagrammInfo CreateDiagramInfo(IEnumerable<ИПоказательСКС> param, string key)
		{
			// Данные для графика
			var data = param.Select(e => e.Значение).ToArray();

			// Конфигурация графика
			var config = _diagramsConfiguration[key];

			// Создаем  данные для графика
			var diangrammInfo = new DiagrammInfo(data, config);

			return diangrammInfo;
		}

        #endregion
    }
}
//EndOfFile
