/*
 * Refreshes report data on request by running two independent background jobs: one fills the
 * report info and one fills the report counts. Handle builds the target company list from the
 * application state and starts both jobs. Each job publishes a request event whose subscribers
 * fill the argument object, then a continuation republishes the filled object as a changed event.
 * Each job has its own task factory, scheduler and cancellation source, so the two queries do not
 * share a queue.
 */
#region Usings

using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using System.Threading.Tasks;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Prism;
using System.Threading;
using LANBEREL.Utility.TPL;

#endregion

namespace LANBEREL.Infrastructure.Module.EventHandlers
{
	/// <summary> Обработчик запроса на обновнение отображаемых данных отчетов </summary>
	public class RequestReportingInfoHandler : IPracticesEventHandler<ICompany>
	{
		#region Fields

		/// <summary> Агрегатор событий </summary>
		private IEventAggregator _eventAggregator;

		/// <summary> Глобальное состояние приложения </summary>
		private IApplicationState _appState;

		/// <summary> Сервис записи логов ошибок </summary>
		private IErrorsHandlerService _errorsHandlerService;

		/// <summary>
		/// Factory and token source for the info job. The source's IsCancellationRequested is
		/// handed to subscribers as a callback they can poll.
		/// </summary>
		private TaskFactory<GetReportingInfoEventArg> _taskFactory;
		private CancellationTokenSource _tokenSource;
		/// <summary>
		/// The same pair for the count job, so it is queued and polled apart from the info job.
		/// </summary>
		private TaskFactory<GetReportingCountEventArg> _countTaskFactory;
		private CancellationTokenSource _countTokenSource;

		#endregion


		#region Constructor

		/// <summary> Обработчик запроса на обновнение отображаемых данных отчетов </summary>
		/// <param name="eventAggregator"> Агрегатор событий </param>
		/// <param name="appState"> Глобальное состояние приложения </param>
		/// <param name="errorsHandlerService"> Сервис записи логов ошибок </param>
		public RequestReportingInfoHandler(IEventAggregator eventAggregator, IApplicationState appState, IErrorsHandlerService errorsHandlerService)
		{
			_eventAggregator = eventAggregator;
			_appState = appState;
			_errorsHandlerService = errorsHandlerService;
			_tokenSource = new CancellationTokenSource();
			_taskFactory = new TaskFactory<GetReportingInfoEventArg>(_tokenSource.Token, TaskCreationOptions.LongRunning,
				TaskContinuationOptions.ExecuteSynchronously, new CustomTaskScheduler(1, 1));
			_countTokenSource = new CancellationTokenSource();
			_countTaskFactory = new TaskFactory<GetReportingCountEventArg>(_countTokenSource.Token, TaskCreationOptions.LongRunning,
				TaskContinuationOptions.ExecuteSynchronously, new CustomTaskScheduler(1, 1));
		}

		#endregion


		#region Public Methods

		/// <summary> Обработка события </summary>
		/// <param name="parameter"> Выбранная компания </param>
		public void Handle(ICompany parameter)
		{
			// The incoming company is not used; the target comes from the current selection. With
			// no selection, the list stays null.
			List<ICompany> targetCompanies = null;
			if (_appState.CurrentSelectedCompany != null)
			{
				targetCompanies = new List<ICompany> { _appState.CurrentSelectedCompany };
			}
			GetReportingInfo(targetCompanies);
			GetReportingCountEvent(targetCompanies);
		}

		#endregion

		private void GetReportingInfo(List<ICompany> targetCompanies)
		{
			_taskFactory.StartNew(_errorsHandlerService.CreateFunction(this, "GetReportingInfo", "Start Task", () =>
			{
				// The argument is built without a company list when there is no selected company,
				// or when SelectedPart is anything other than Empty. Otherwise the single-company
				// list is passed. The value 20 is passed unchanged in both cases.
				GetReportingInfoEventArg args = _appState.CurrentSelectedCompany.IsNull() || _appState.SelectedPart != HeaderPartsNames.Empty
					? new GetReportingInfoEventArg(20, () => _tokenSource.IsCancellationRequested)
					: new GetReportingInfoEventArg(targetCompanies, 20, () => _tokenSource.IsCancellationRequested);
				// Subscribers fill args during Publish, and the same object is then returned as
				// the task result.
				_eventAggregator.GetEvent<GetReportingInfoEvent>().Publish(args);
				return args;
			})).ContinueWith(t =>
			{
				// A canceled task has no result to read, so the changed event is published only
				// when the task was not canceled.
				if (!t.IsCanceled)
				{
					_eventAggregator.GetEvent<ChangedReportingInfoEvent>().Publish(new ChangedReportingInfoEventArg(t.Result));
				}
			});
		}

		private void GetReportingCountEvent(List<ICompany> targetCompanies)
		{
			_countTaskFactory.StartNew(_errorsHandlerService.CreateFunction(this, "GetReportingCountEvent", "Start Task", () =>
			{
				// Unlike the info job, only whether a company is selected decides if the company
				// list is passed.
				GetReportingCountEventArg args = _appState.CurrentSelectedCompany.IsNull()
					? new GetReportingCountEventArg(() => _countTokenSource.IsCancellationRequested)
					: new GetReportingCountEventArg(targetCompanies, () => _countTokenSource.IsCancellationRequested);
				_eventAggregator.GetEvent<GetReportingCountEvent>().Publish(args);
				return args;
			})).ContinueWith(t =>
			{
				if (!t.IsCanceled)
				{
					_eventAggregator.GetEvent<ChangedReportingCountEvent>().Publish(new ChangedReportingCountEventArg(t.Result));
				}
			});
		}
	}
}
