/*
 * Loads the ИДеловаяАктовность report in the background on each FinancialStabilityDocumentsChanged
 * event and exposes the result to a view as a table adapter, error state and busy flag. The
 * constructor subscribes to that event and to AnalisysNodeChanged. A node change or navigating
 * away drops both subscriptions. Each new event cancels the previous load's token, so a slower
 * older report is never applied over a newer one.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using FinancialAnalysis.LogicLayer.BusinessActivity;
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
	/// Представление для отображения деловой активности.
	/// </summary>
	public class BusinessActivityViewModel : BaseViewModel, INavigationAware, IRegionMemberLifetime
	{
		#region Fields

		private readonly IEventAggregator _eventASggregator;

		/// <summary>
		/// Holds the last report applied on the UI thread. It is null until the first load
		/// finishes, and HasErrors reads that as no errors.
		/// </summary>
		private ICompanyReport<ИДеловаяАктовность> _report;
		private BusinessActivityTableAdapter _adapter;

		/// <summary>
		/// Replaced on every event, so the loads started earlier see cancellation.
		/// </summary>
		private CancellationTokenSource _cts;
		private bool _isBusy;

		#endregion

		#region ctor

		/// <summary>
		/// Представление для отображения деловой активности.
		/// </summary>
		public BusinessActivityViewModel(IEventAggregator eventASggregator)
		{
			_eventASggregator = eventASggregator;
			Initialize();
		}
		#endregion

		#region Properties

		public BusinessActivityTableAdapter Adapter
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
			get { return _report.IsNotNull() && _report.HasErrors; }
		}

		/// <summary>
		/// Получить коллекцию ошибок.
		/// </summary>
		public IEnumerable<string> Errors
		{
			get { return _report.With(e => e.Errors); }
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

		/// <summary>
		/// Получить текст сноски.
		/// </summary>
		public string Annotation
		{
			get { return Text.Report_BusinessActivityText; }
		}

		#endregion

		#region INavigationAware

		/// <summary>
		/// Returning false makes Prism build a fresh view model for each navigation instead of
		/// reusing this one.
		/// </summary>
		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return false;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
			Unsubscribe();
		}

		public void OnNavigatedTo(NavigationContext navigationContext) { }

		#endregion

		#region IRegionMemberLifetime

		public bool KeepAlive { get { return false; } }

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

			_eventASggregator.GetEvent<AnalisysNodeChanged>().Subscribe(OnNodeChaged);
		}

		private void Unsubscribe()
		{
			_eventASggregator.GetEvent<FinancialStabilityDocumentsChanged>().Unsubscribe(OnQueryChanged);
			_eventASggregator.GetEvent<AnalisysNodeChanged>().Unsubscribe(OnNodeChaged);
		}

		private void OnNodeChaged(AnalisysNodeChangedArg obj)
		{
			Unsubscribe();
		}

		private void OnQueryChanged(FinancialStabilityDocumentsChangedArg arg)
		{
			// Cancelling the old source stops its continuations from publishing results or
			// clearing IsBusy while the new load runs.
			if (_cts != null)
				_cts.Cancel();

			_cts = new CancellationTokenSource();
			var token = _cts.Token;
			IsBusy = true;

			// The final continuation clears IsBusy once the first one ends, even if that one
			// returned early or threw. It is skipped after this load's token is cancelled, which
			// leaves the flag to the newer load.
			Task.Factory.StartNew(() =>
			{
				return arg.Calculator.GetReport<ИДеловаяАктовность>();
			}, token)
				.ContinueWith(t =>
				{
					if (t.IsCanceled)
						return;

					if (t.IsFaulted)
					{
						_eventASggregator.GetEvent<ApplicationErrorEvent>().Publish(t.Exception);
						return;
					}

					var report = t.Result;
					BusinessActivityTableAdapter adapter = null;

					// A report with errors yields no adapter, so the previous Adapter stays and
					// only the errors change.
					if (!report.HasErrors)
						adapter = new BusinessActivityTableAdapter(report.Table);

					if (t.IsCanceled)
						return;

					if (t.IsCanceled)
						return;

					// Properties change on the UI thread. The token is checked again there because
					// a newer event may cancel this load after the report is built. HasErrors is
					// read only after _report is replaced.
					UIThreadDispatcher.Instance.BeginInvoke(() =>
					{
						if (token.IsCancellationRequested)
							return;
						_report = report;
						RaisePropertyChanged(() => HasErrors);
						RaisePropertyChanged(() => Errors);
						if (!HasErrors)
							Adapter = adapter;
					});
				}, _cts.Token)
				.ContinueWith(t => IsBusy = false, _cts.Token);
		}

		#endregion
	}
}
