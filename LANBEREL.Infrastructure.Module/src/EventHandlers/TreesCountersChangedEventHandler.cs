/*
 * Recalculates tree counters in a background task. Each TreesCountersRecalsEvent schedules a task
 * that publishes GetReportingCountEvent with the companies to count, and a continuation then
 * publishes ChangedReportingCountEvent wrapping that same argument object. All tasks come from one
 * TaskFactory built in the constructor, which shares a single cancellation token and a custom
 * scheduler. The argument carries a delegate that reads that token, so subscribers can poll for
 * cancellation while they work.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Infrastructure.Module.Services;
using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility;
using LANBEREL.Utility.Prism;
using LANBEREL.Utility.TPL;

namespace LANBEREL.Infrastructure.Module.EventHandlers
{
    /// <summary>
    /// Обработчик событий TreesCountersRecalsEvent.
    /// </summary>
    internal class TreesCountersChangedEventHandler : IPracticesEventHandler<TreesCountersRecalsEvent>
    {
        #region Fields

        /// <summary>
        /// Шина событий.
        /// </summary>
        private IEventAggregator _eventAggregator;

        /// <summary>
        /// Состояние приложения.
        /// </summary>
        private IApplicationState _appState;

        /// <summary>
        /// Сервис обработки ошибок.
        /// </summary>
        private IErrorsHandlerService _errorsHandlerService;

        /// <summary>
        /// Фабрика задач.
        /// </summary>
        private TaskFactory<GetReportingCountEventArg> _taskFactory;

        /// <summary>
        /// Источник токена отмены.
        /// </summary>
        private CancellationTokenSource _tokenSource;

        #endregion

        #region Constructor

        /// <summary>
        /// Конструктор.
        /// </summary>
        public TreesCountersChangedEventHandler(IEventAggregator eventAggregator, IApplicationState appState, IErrorsHandlerService errorsHandlerService)
        {
            _eventAggregator = eventAggregator;
            _appState = appState;
            _errorsHandlerService = errorsHandlerService;

            // One token source for the handler's lifetime; both the factory's tasks and the
            // IsCancellationRequested delegates given to event arguments read it.
            _tokenSource = new CancellationTokenSource();

            // Every task started through this factory gets the shared token, the LongRunning hint
            // and the CustomTaskScheduler instance built here.
            _taskFactory = new TaskFactory<GetReportingCountEventArg>(
                _tokenSource.Token,
                TaskCreationOptions.LongRunning,
                TaskContinuationOptions.ExecuteSynchronously,
                new CustomTaskScheduler(1, 1));
        }

        #endregion

        #region IPracticesEventHandler

        /// <inheritdoc />
        public void Handle(TreesCountersRecalsEvent parameter)
        {
            // Before the task starts it, the errors handler service wraps the work together with
            // this handler, an event name and a step label.
            _taskFactory.StartNew(
                _errorsHandlerService.CreateFunction<TreesCountersChangedEventHandler, GetReportingCountEventArg>(
                    this,
                    "GetReportingCountEvent", 
                    "Start Task",
                    () =>
                    {
                        List<ICompany> representCompanies = null;

                        // Example: if selected company A is in Representative mode and the
                        // available companies are B (represented by A), C (represented by D) and E
                        // (no representative), the list becomes A, B; in any other mode it is just
                        // A.
                        if (_appState.CurrentSelectedCompany != null)
                        {
                            representCompanies = new List<ICompany> { _appState.CurrentSelectedCompany };

                            if (_appState.CurrentSelectedCompany.RepresentativeMode == RepresentativeModeEnum.Representative)
                                representCompanies.AddRange(_appState.CompaniesAvailableForCurrentUser.Where(e => e.RepresentedBy != null && e.RepresentedBy.Identifier == _appState.CurrentSelectedCompany.Identifier));
                        }

                        // With no selected company, the argument is built without a company list
                        // at all rather than with an empty one.
                        var eventArgs = _appState.CurrentSelectedCompany == null ?
                            new GetReportingCountEventArg(() => _tokenSource.IsCancellationRequested) :
                            new GetReportingCountEventArg(representCompanies, () => _tokenSource.IsCancellationRequested);

                        _eventAggregator.GetEvent<GetReportingCountEvent>().Publish(eventArgs);
                        
                        return eventArgs;
                    })).ContinueWith(t =>
                    {
                        // A task cancelled through the shared token skips the
                        // ChangedReportingCountEvent publish; otherwise the task result, the
                        // argument object published above, is forwarded.
                        if (!t.IsCanceled)
                            _eventAggregator.GetEvent<ChangedReportingCountEvent>().Publish(new ChangedReportingCountEventArg(t.Result));
                    });
        }
        #endregion
    }
}
