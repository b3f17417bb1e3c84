/*
 * Keeps a rentability-analysis table in step with the selected documents. Each
 * FinancialStabilityDocumentsChanged event starts a background ИАнализРентабельности report, which
 * becomes a RentabilityAnalysisTableAdapter or an error list. Subscriptions are made in the
 * constructor and dropped on AnalisysNodeChanged or when navigating away. A new event cancels the
 * previous load, and only a load whose source is still live may change properties on the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using FinancialAnalysis.LogicLayer.RentabilityAnalysis;
using FinancialAnalysis.LogicLayer.Shared;
using FinancialAnalysis.Module.Events;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Resources.Analysis;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace FinancialAnalysis.Module.Views
{
	/// <summary>
	/// Представление для отображения анализ рентабельности.
	/// </summary>
	public class RentabilityAnalysisViewModel : BaseViewModel, INavigationAware, IRegionMemberLifetime
	{
		#region Fields

		private readonly IEventAggregator _eventASggregator;

		/// <summary>
		/// Holds the last applied report. It is null before the first load completes, and HasErrors
		/// reads that as no errors.
		/// </summary>
		private ICompanyReport<ИАнализРентабельности> _stability;
		private RentabilityAnalysisTableAdapter _adapter;

		private CancellationTokenSource _cts;
		private bool _isBusy;

		#endregion

		#region ctor

		/// <summary>
		/// Представление для отображения анализ рентабельности.
		/// </summary>
		public RentabilityAnalysisViewModel(IEventAggregator eventASggregator)
		{
			_eventASggregator = eventASggregator;

			Initialize();
		}

		#endregion

		#region Properties

		public RentabilityAnalysisTableAdapter Adapter
		{
			get { return _adapter; }
			private set
			{
				_adapter = value;
				RaisePropertyChanged(() => Adapter);
			}
		}

		/// <summary>
		/// Получить/установить свойство, указывающее имеются ли ошибки.
		/// </summary>
		/// <value>True - если есть ошибки, иначе False.</value>
		public bool HasErrors
		{
			get { return _stability.IsNotNull() && _stability.HasErrors; }
		}

		/// <summary>
		/// Получить коллекцию ошибок.
		/// </summary>
		public IEnumerable<string> Errors
		{
			get { return _stability.With(e => e.Errors); }
		}

		/// <summary>
		/// Получить текст сноски.
		/// </summary>
		public string Annotation
		{
			get { return Text.Report_RentabilityAnalysisText; }
		}

		/// <summary>
		/// Получить/установить значение, указывабщего, выполняется ли загрузка данных.
		/// </summary>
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

		/// <summary>
		/// False makes Prism build a new instance for each navigation rather than reuse this one.
		/// </summary>
		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return false;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
			Unsubscribe();
		}

		public void OnNavigatedTo(NavigationContext navigationContext)
		{
		}

		#endregion

		#region IRegionMemberLifetime

		/// <summary>
		/// False lets Prism remove the view from its region once it is navigated away from.
		/// </summary>
		public bool KeepAlive
		{
			get { return false; }
		}

		#endregion

		#region Private methods

		private void Initialize()
		{
			SubscribeEvents();
		}

		private void SubscribeEvents()
		{
			_eventASggregator.GetEvent<FinancialStabilityDocumentsChanged>()
				.Subscribe(OnQueryChanged);

			_eventASggregator.GetEvent<AnalisysNodeChanged>()
				.Subscribe(OnNodeChaged);
		}

		private void Unsubscribe()
		{
			_eventASggregator.GetEvent<FinancialStabilityDocumentsChanged>().Unsubscribe(OnQueryChanged);
			_eventASggregator.GetEvent<AnalisysNodeChanged>().Unsubscribe(OnNodeChaged);
		}

		/// <summary>
		/// A change of analysis node detaches this instance from both events, after which it
		/// ignores document changes.
		/// </summary>
		private void OnNodeChaged(AnalisysNodeChangedArg obj)
		{
			Unsubscribe();
		}

		private void OnQueryChanged(FinancialStabilityDocumentsChangedArg arg)
		{
			if (_cts != null)
				_cts.Cancel();

			// The lambdas capture this local copy, so each load checks its own source even after
			// _cts points to a newer one.
			var cts = new CancellationTokenSource();
			_cts = cts;
			IsBusy = true;

			// The last continuation clears IsBusy even when the one before it returned early or
			// threw. It is skipped once cancelled, so the newer load's busy state stands.
			Task.Factory.StartNew(() =>
			{
				return arg.Calculator.GetReport<ИАнализРентабельности>();
			}, cts.Token)
				.ContinueWith(t =>
				{
					// Returns without touching state when a newer event has cancelled this load. A
					// fault is published as the task's AggregateException.
					if (cts.IsCancellationRequested)
						return;

					if (t.IsFaulted)
					{
						_eventASggregator.GetEvent<ApplicationErrorEvent>().Publish(t.Exception);
						return;
					}

					var report = t.Result;
					RentabilityAnalysisTableAdapter adapter = null;

					// The adapter is built on the worker thread. A report with errors leaves the
					// current Adapter untouched.
					if(!report.HasErrors)
						adapter = new RentabilityAnalysisTableAdapter(report.Table);

					// Changes go through the UI thread, and the source is checked again because
					// cancellation may arrive after the adapter is built. HasErrors is read only
					// after _stability is replaced.
					UIThreadDispatcher.Instance.BeginInvoke(() =>
					{
						if (cts.IsCancellationRequested)
							return;
						_stability = report;
						RaisePropertyChanged(() => HasErrors);
						RaisePropertyChanged(() => Errors);
						if (!HasErrors)
							Adapter = adapter;
					});
				}, cts.Token)
				.ContinueWith(t => IsBusy = false, cts.Token);
		}

		#endregion
	}
}
