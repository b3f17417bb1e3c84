/*
 * Loads the dynamic-factors report on a background task when a documents-changed event arrives and
 * shows it through a table adapter. The adapter is built on the worker thread, and the dispatcher
 * callback then stores the report, raises the error notifications and sets Adapter only when there
 * are no errors. A new query cancels the previous token source, and both the worker continuation
 * and the dispatcher callback check the captured token, so a superseded result is dropped.
 * Subscriptions are made in the constructor and removed on navigating away or on a node change.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Resources.Analysis;
using FinancialAnalysis.LogicLayer;
using FinancialAnalysis.LogicLayer.DynamicFactors;
using FinancialAnalysis.LogicLayer.Shared;
using FinancialAnalysis.Module.Events;

namespace FinancialAnalysis.Module.Views
{
    public class DynamicFactorsViewModel : BaseViewModel, INavigationAware, IRegionMemberLifetime
	{
		#region Fields

		private readonly IEventAggregator _eventASggregator;
		/// <summary>
		/// Null until the first load reaches the dispatcher; HasErrors and Errors read from it.
		/// </summary>
		private ICompanyReport<ИДинамикаФакторов> _report;

		private DynamicFactorsTableAdapter _adapter;

		private CancellationTokenSource _cts;

		private bool _isBusy;

		#endregion

		#region .ctor

		public DynamicFactorsViewModel(IEventAggregator eventASggregator)
		{
			_eventASggregator = eventASggregator;
			Initialize();
		}


		#endregion

		#region ViewModel

		public DynamicFactorsTableAdapter Adapter
		{
			get { return _adapter; }
			private set
			{
				_adapter = value;
				// The notification lets the bound table pick up the new adapter.
				RaisePropertyChanged(() => Adapter);
			}
		}

		public bool HasErrors
		{
			get { return _report.IsNotNull() && _report.HasErrors; }
		}

		public IEnumerable<string> Errors
		{
			get { return _report.With(e => e.Errors); }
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
		/// Fixed explanatory text taken from the resource class.
		/// </summary>
		public string Annotation { get { return Text.Report_DynamicFactorsText; } }

		#endregion

		#region INavigationAware

		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			// With false, Prism builds a new instance for each navigation instead of reusing this
			// one.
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

		public bool KeepAlive
		{
			// With false, Prism removes the view from the region when it is deactivated.
			get { return false; }
		}

		#endregion

		#region Private Methods

		private void Initialize()
		{
			SubscribeEvents();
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
			// Cancels the previous load so its continuation and dispatcher callback return early.
			if (_cts != null) { _cts.Cancel(); }
			_cts = new CancellationTokenSource();
			// Captured locally because _cts is replaced by the next query.
			var token = _cts.Token;

			IsBusy = true;

			Task.Factory.StartNew(
				() =>
				{
					// Получаем данные
					return arg.Calculator.GetReport<ИДинамикаФакторов>();
				}, _cts.Token)
 				.ContinueWith((t) =>
				{
					if (t.IsCanceled)
					{ return; }

					if (t.IsFaulted)
					{
						// On failure the exception is published as an application error and the
						// displayed data stays unchanged.
						_eventASggregator.GetEvent<ApplicationErrorEvent>().Publish(t.Exception);
						return;
					}

					var report = t.Result;
					DynamicFactorsTableAdapter adapter = null;
					// The adapter is built off the UI thread, and only for a report without
					// errors.
					if (!report.HasErrors)
					{ adapter = new DynamicFactorsTableAdapter(report.Table); }

					// Skips the dispatch entirely when a newer query has already cancelled this
					// one.
					if (token.IsCancellationRequested)
					{ return; }

					UIThreadDispatcher.Instance.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
					{
							// Checked again because cancellation can happen while the callback
							// waits in the dispatcher queue.
							if (token.IsCancellationRequested)
							{ return; }
							// Stored before the notifications so HasErrors and Errors read the new
							// report; when it has errors, Adapter keeps its previous value.
							_report = report;

							// Публикуем ошибки
							RaisePropertyChanged(() => HasErrors);
							RaisePropertyChanged(() => Errors);

							// Выясняем, можно ли рисовать таблицу (отсутствует ошибки).
							// И отображаем их ТОЛЬКО В случае отсутствия ошибок.
						    if (!HasErrors)
						    { Adapter = adapter; }
					}));
				}, _cts.Token)
				.ContinueWith(t => IsBusy = false, _cts.Token);
		}

		#endregion
    }
}
//EndOfFile
