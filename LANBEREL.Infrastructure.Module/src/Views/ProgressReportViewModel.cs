/*
 * Shows the progress of a batch of activities and keeps their text protocol. A run request arrives
 * through ActivityRunReportingEvent, and a background thread then runs each activity in order,
 * passing this instance so it can report lines, errors and percentages. Reported lines go into a
 * thread-safe queue, which is split into pages of 60 lines for ProtocolText. After the batch, the
 * per-activity outcomes are folded into a final State and message, and the view may close on its
 * own. The Close and Cancel commands halt the running activity, aborting the work thread if it
 * does not stop within two seconds.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Events.Exchanges;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Repository.ProgressReport.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Resources.Common;
using LANBEREL.Repository;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.ServiceLocation;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Runtime.InteropServices;
using LANBEREL.UnitOfWork;
using System.Text;
using System.Diagnostics;
using System.Security.Cryptography;
using LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract;
using LANBEREL.Utility;

namespace LANBEREL.Infrastructure.Module.Views
{
    public class ProgressReportViewModel : WithCommandsViewModel, IProgressReportViewModel
    {
        /// <summary>
        /// The halt loop sleeps this long between polls of RunningStatus, so the 2000 ms limit is
        /// passed after roughly four or five sleeps.
        /// </summary>
        public const int ActivityStoppingWaitTime_Milliseconds = 500;
        public const int MaxProtocolLinesPerPage = 60;
        /// <summary>
        /// When the queue holds more than 30000 lines, the copy command only shows a message and
        /// copies nothing.
        /// </summary>
        public const int MaxProtocolLinesCountToCopy = 30 * 1000;
        /// <summary>
        /// Longest time in ms that HaltCurrentActivity waits for the activity to leave the During
        /// status before it aborts the work thread.
        /// </summary>
        public const int MaxMillisecondsToWaitStopping = 2000;
        private readonly IEventAggregator _eventAggregator;
        private readonly IErrorsHandlerService _errorsHandlerService;
        private readonly IApplicationSettingsService _settingsService;
        private readonly Microsoft.Practices.Prism.Logging.ILoggerFacade _logger;
        protected readonly IDispatcherService _dispatcherService;
        private ProgressReportState _state;
        private int? _progressPercent;
        private string _header;
        private string _currentEvent;
        /// <summary>
        /// Holds every reported line in arrival order. It is a concurrent queue because the work
        /// thread enqueues lines while page switching and copying enumerate it.
        /// </summary>
        private readonly ConcurrentQueue<string> _progressReportLines;
        private string _protocolText;
        private bool _canClose;
        /// <summary>
        /// Background thread running the current batch. While it is non-null, new run requests are
        /// ignored; it is set back to null at the end of the batch or after a forced abort.
        /// </summary>
        private Thread _workTask;
        private bool _isError;
        /// <summary>
        /// Extra key/value results that are appended to the final message; AddAdditionalInformation
        /// defines how repeated keys are merged.
        /// </summary>
        private IDictionary<string, object> _additionalInformation;
        /// <summary>
        /// Callbacks taken from each run request's AfterProgressViewClosed. They are invoked on the
        /// UI thread when the dialog closes, either through the Close command or through
        /// auto-close.
        /// </summary>
        private readonly List<Action> _closeActions;
        /// <summary>
        /// The activity currently or most recently run. The work thread writes it, and the halt
        /// logic reads it from other threads.
        /// </summary>
        private IActivity _executedActivity;
        private bool _isOperationFinished;
        private bool _isCurrentActivityStopping;
        private int _currentProtocolPage;
        private int _protocolPagesCount;
        private LinkData _linkData;
        /// <summary>
        /// Counts validation warnings. It drives IsValidationError and chooses the singular or
        /// plural wording of the final message.
        /// </summary>
        private int _validationErrorsCount;

        //-------------------------------------------------------------------------
        public ProgressReportViewModel(IEventAggregator eventAggregator,
            IApplicationSettingsService settingsService,
            IErrorsHandlerService errorsHandlerService,
            Microsoft.Practices.Prism.Logging.ILoggerFacade logger,
            IDispatcherService dispatcherService)
            : base()
        {
            _eventAggregator = eventAggregator;
            _settingsService = settingsService;
            _errorsHandlerService = errorsHandlerService;
            _logger = logger;
            _dispatcherService = dispatcherService;
            // Created once and never cleared, so the protocol gathers every line for the lifetime
            // of this instance.
            _progressReportLines = new ConcurrentQueue<string>();
            _additionalInformation = new Dictionary<string, object>();
            _closeActions = new List<Action>();
            _isCurrentActivityStopping = false;

            // Pages are 1-based, and page 1 is shown until the user picks another.
            _currentProtocolPage = 1;

            // Carries the message requests shown by the view, for example when the protocol is too
            // large to copy.
            UserDialog = new UserDialogRequest();

            ConfigureCommands();
            // The instance listens for run requests from the moment it is built until
            // CanCloseDialog is first assigned.
            SubscribeEvents();
        }
        //------------------------------------------------------------------------------------------------
        //implementation of IProgressReport
        public int CurrentProtocolPage
        {
            get { return _currentProtocolPage; }
            set
            {
                _currentProtocolPage = value;
                // Changing the page rebuilds ProtocolText from the queue. A page past the last one
                // gives empty text, because Skip passes over every line.
                SetProtocolForCurrentPage();
                RaisePropertyChanged(() => CurrentProtocolPage);
            }
        }
        //---------------------------------------------------------
        public int ProtocolPagesCount
        {
            get { return _protocolPagesCount; }
            set
            {
                _protocolPagesCount = value;
                RaisePropertyChanged(() => ProtocolPagesCount);
            }
        }
        //---------------------------------------------------------
        public bool CanCloseDialog
        {
            get { return _canClose; }
            set
            {
                _canClose = value;
                // Any assignment, whether true or false, unsubscribes from the event aggregator.
                // After that, the instance no longer reacts to new run requests.
                UnsubscribeEvents();
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }
        //---------------------------------------------------------
        public ProgressReportState State
        {
            get { return _state; }
            set
            {
                _state = value;
                // Each state sets a fixed status message and whether the operation counts as
                // finished; only InProgress marks it unfinished. Both completed states share one
                // message, and callers such as IsErrorResult may overwrite CurrentEvent
                // afterwards.
                switch (_state)
                {
                    case ProgressReportState.InProgress:
                        CurrentEvent = "Подождите, операция выполняется...";
                        IsOperationFinished = false;
                        break;
                    case ProgressReportState.Halted:
                        CurrentEvent = "Операция была прервана";
                        IsOperationFinished = true;
                        break;
                    case ProgressReportState.Error:
                        CurrentEvent = "Произошла ошибка";
                        IsOperationFinished = true;
                        break;
                    case ProgressReportState.Completed:
                        CurrentEvent = "Операция успешно завершена";
                        IsOperationFinished = true;
                        break;
                    case ProgressReportState.CompletedWithValidationErrors:
                        CurrentEvent = "Операция успешно завершена";
                        IsOperationFinished = true;
                        break;
                    default:
                        break;
                }

                RaisePropertyChanged(() => State);
            }
        }
        //--------------------------------------------------------
        public int? ProgressPercent
        {
            get { return _progressPercent; }
            set
            {
                // Equal values return early, so an activity that repeats the same percentage
                // raises no extra notifications.
                if (_progressPercent == value)
                {
                    return;
                }

                _progressPercent = value;
                RaisePropertyChanged(() => ProgressPercent);
            }
        }
        //--------------------------------------------------------
        public string Header
        {
            get
            {
                return _header;
            }
            set
            {
                _header = value;
                RaisePropertyChanged(() => Header);
            }
        }

        private string _progressReportText;
        public string ProgressReportText
        {
            get
            {
                return _progressReportText;
            }
            private set
            {
                _progressReportText = value;
                RaisePropertyChanged(() => ProgressReportText);
            }
        }

        //--------------------------------------------------------
        public string CurrentEvent
        {
            get { return _currentEvent; }
            set
            {
                _currentEvent = value;
                RaisePropertyChanged(() => CurrentEvent);
            }
        }
        //--------------------------------------------------------
        public string ProtocolText
        {
            get
            {
                return _protocolText;
            }
            set
            {
                _protocolText = value;
                RaisePropertyChanged(() => ProtocolText);
            }
        }
        //--------------------------------------------------------
        public bool IsError
        {
            get
            {
                return _isError;
            }
            set
            {
                if (_isError == value)
                {
                    return;
                }

                _isError = value;
                RaisePropertyChanged(() => IsError);
            }
        }
        //--------------------------------------------------------
        public bool IsValidationError {
          get
          {
            // The value is derived from the counter and has no setter, so ReportValidationError
            // raises its change notification by hand.
            return _validationErrorsCount > 0;
          }
	    }
        //--------------------------------------------------------
        public bool IsOperationFinished
        {
            get
            {
                return _isOperationFinished;
            }
            set
            {
                _isOperationFinished = value;
                RaisePropertyChanged(() => IsOperationFinished);
            }
        }
        //--------------------------------------------------------
        public LinkData LinkData
        {
            get
            {
                return _linkData;
            }
            set
            {
                _linkData = value;
                RaisePropertyChanged(() => LinkData);
            }
        }
        //--------------------------------------------------------
        public void AddAdditionalInformation(string key, object value)
        {
            // A repeated key overwrites the stored value, except MailSendingInfo, whose int values
            // are summed: storing 3 and then 2 gives 5. If either MailSendingInfo value is not an
            // int, the new value is dropped and the old one is kept.
            if (_additionalInformation.ContainsKey(key))
            {
                if (key == "MailSendingInfo")
                {
                    if (_additionalInformation[key] is int && value is int)
                    {
                        _additionalInformation[key] = ((int)_additionalInformation[key]) + ((int)value);
                    }
                    return;
                }
                _additionalInformation[key] = value;
                return;
            }
            _additionalInformation.Add(key, value);
        }
        //--------------------------------------------------------
        public bool IsCurrentActivityStopping
        {
            get { return _isCurrentActivityStopping; }
            protected set
            {
                _isCurrentActivityStopping = value;
                RaisePropertyChanged(() => IsCurrentActivityStopping);
            }
        }
        //--------------------------------------------------------
        public UserDialogRequest UserDialog { get; private set; }

        public bool KeepAlive
        {
            get { return false; }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Navigating away from this view is never refused.
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Any navigation request to this view reuses this instance.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }
        //--------------------------------------------------------------------------------
        // end of implementation IProgressReport

        //--------------------------------------------------------
        public void ReportProgress(string progress)
        {
            _progressReportLines.Enqueue(progress);
            // The page count is recomputed for every line; for example, 61 lines give
            // ceiling(61/60) = 2 pages.
            ProtocolPagesCount = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(_progressReportLines.Count) / MaxProtocolLinesPerPage));
            //Проверка в случае, если новая строка добавлена на последнюю используюемую страницу
            if (CurrentProtocolPage * MaxProtocolLinesPerPage >= _progressReportLines.Count)
            {
                // Only the visible page is rebuilt, and only when the new line can land on it or
                // earlier. On page 1, the 60th line rebuilds (60 >= 60) but the 61st does not (60
                // < 61). On page 2, the 61st line rebuilds (120 >= 61).
                SetProtocolForCurrentPage();
            }
        }
        //--------------------------------------------------------
        public void ReportProgress(string progress, ProgressReportState progressState)
        {
            ReportProgress(progress);
            // The line is enqueued first, and then the State setter replaces CurrentEvent with the
            // fixed message for that state.
            State = progressState;
        }
        //--------------------------------------------------------
        public void ReportProgress(int percentage)
        {
            ProgressPercent = percentage;
        }
        //--------------------------------------------------------
        public void ReportError(Exception ex)
        {
            if (ex is CryptographicException)
            {
                // Cryptographic failures go through the string overload with a prefix and the
                // FullMessage text. All other exceptions report only their own Message.
                ReportError("Ошибка взаимодействия с криптопровайдером: {0}".SetParams(ex.FullMessage()));
                IsError = true;
                return;
            }
            // The tags mark the line within the protocol text; the same scheme uses <warning> for
            // validation lines and <underline> for headers.
            ReportProgress(string.Concat("<error>", ex.Message, "</error>"));
            IsError = true;
        }
        //--------------------------------------------------------
        public void ReportError(string errorMessage)
        {
            ReportProgress(string.Concat("<error>", errorMessage, "</error>"));
            IsError = true;
        }
        //--------------------------------------------------------
        public void ReportValidationError(string errorMessage)
        {
            ReportProgress(string.Concat("<warning>", errorMessage, "</warning>"));
            _validationErrorsCount++;
            RaisePropertyChanged(() => IsValidationError);
        }
        //--------------------------------------------------------

        public void ReportHeader(string headerText)
        {
            // The header text drops one trailing colon, so "Sending:" becomes "Sending". The
            // protocol line keeps the text as given, preceded by a line break and wrapped in
            // underline tags.
            ProgressReportText = headerText.EndsWith(":") ? headerText.Left(headerText.Length - 1) : headerText;
            ReportProgress(string.Format("{0}{1}{2}{3}", Environment.NewLine, "<underline>", headerText, "</underline>"));
        }
        //--------------------------------------------------------
        readonly ICollection<IReportDetailItem> _details = new List<IReportDetailItem>();
        public void AddDetails(IReportDetailItem detail)
        {
            // Every existing detail that can merge the new one absorbs it, so more than one may do
            // so. The flag records whether any merge happened, and only when none did is the
            // detail appended.
            var queue = false;
            foreach (var item in _details)
            {
                if (item.CanMerge(detail))
                {
                    item.Merge(detail);
                    queue = true;
                }
            }
            if(!queue)
            {
                _details.Add(detail);
            }
            RaisePropertyChanged(() => FullDetails);
        }
        //--------------------------------------------------------
        public string FullDetails
        {
            // Rebuilt on each read, with one detail Text per line in insertion order.
            get { return string.Join(Environment.NewLine, _details.Select(d => d.Text).ToArray()); }
        }
        //--------------------------------------------------------
        private void ConfigureCommands()
        {
            // The commands are registered by name in the inherited _commands map, which is where
            // bindings find them.
            _commands["Close"] = new DelegateCommand(HandleCloseCommand);
            _commands["Cancel"] = new DelegateCommand(HandleCancelCommand);
            _commands["CopyToClipboard"] = new DelegateCommand(HandleCopyToClipboardCommand);
            _commands["SaveZip"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(SaveZip));
        }
        //--------------------------------------------------------
        private void HandleCloseCommand()
        {
            // The flag is set on the UI thread before the halt thread starts, so the view shows
            // the stopping state at once; the close step clears it again.
            IsCurrentActivityStopping = true;
            if (_executedActivity.IsNotNull() && _executedActivity.RunningStatus == ActivityRunningStatus.During)
            {
                // The cancelling message appears only when an activity is still running; an idle
                // or finished batch closes without it.
                CurrentEvent = "Отмена операции...";
            }

            // Halting can block for about two seconds of polling, so it runs on a separate thread.
            // ProgressReportWorkEvent(false) is published from that thread; then the close
            // actions, CanCloseDialog and the flag reset are sent back to the UI thread.
            new Thread(() =>
            {
                HaltCurrentActivity();
                _eventAggregator.GetEvent<ProgressReportWorkEvent>().Publish(false);
                _dispatcherService.ExecuteInUIThread(() =>
                {
                    _closeActions.ForEach(e => e());
                    CanCloseDialog = true;
                    IsCurrentActivityStopping = false;
                });
            }).Start();
        }
        //--------------------------------------------------------
        private void HandleCancelCommand()
        {
            // Unlike Close, Cancel only halts. The dialog stays open, no close actions run, and
            // the flag is reset from the halt thread rather than from the UI thread.
            IsCurrentActivityStopping = true;
            if (_executedActivity.IsNotNull() && _executedActivity.RunningStatus == ActivityRunningStatus.During)
            {
                CurrentEvent = "Отмена операции...";
            }
            
            new Thread(() =>
            {
                HaltCurrentActivity();
                IsCurrentActivityStopping = false;
            }).Start();
        }
        //--------------------------------------------------------
        private void HandleCopyToClipboardCommand()
        {
            // Size is checked before emptiness, so an oversized protocol always gets the message
            // instead of being copied.
            if (_progressReportLines.Count > MaxProtocolLinesCountToCopy)
            {
                UserDialog.Raise("Протокол слишком велик для копирования в буфер обмена.");
                return;
            }
            if (_progressReportLines.IsEmpty)
            {
                return;
            }
            try
            {
                // Aggregate without a seed throws on an empty sequence, so an empty protocol
                // returns above. Clipboard failures such as a locked clipboard are swallowed.
                Clipboard.SetText(_progressReportLines.Aggregate((acc, s) => acc + Environment.NewLine + s));
            }
            catch (ExternalException)
            {}
        }
        //--------------------------------------------------------
        private void SubscribeEvents()
        {
            // Run requests from anywhere in the application start a batch here.
            // CloseProgressOnDocumentError marks the dialog closable, and that also triggers the
            // unsubscribe in the CanCloseDialog setter.
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Subscribe(OnActivityRunReporting);
            _eventAggregator.GetEvent<CloseProgressOnDocumentError>().Subscribe(arg => CanCloseDialog = true);
        }
        //--------------------------------------------------------
        private void UnsubscribeEvents()
        {
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Unsubscribe(OnActivityRunReporting);
            _eventAggregator.GetEvent<CloseProgressOnDocumentError>().Unsubscribe(arg => CanCloseDialog = true);
        }
        //--------------------------------------------------------
        private void OnActivityRunReporting(ActivityRunReportingEventArg arg)
        {
            // Only one batch runs at a time: a request that arrives while _workTask is set is
            // dropped, not queued.
            if (_workTask.IsNotNull())
            {
                return;
            }
            // A request without activities is ignored before anything is published, so no work
            // event fires for it.
            if(arg.ActivitiesWithCallback.IsNull())
            {
                return;
            }
            // Publishing true announces that work has started; the Close command and auto-close
            // later publish false.
            _eventAggregator.GetEvent<ProgressReportWorkEvent>().Publish(true);
            Header = arg.Title;
            LinkData = arg.LinkData;
            if (arg.AfterProgressViewClosed != null)
            {
                _closeActions.Add(arg.AfterProgressViewClosed);
            }
            // Holds one outcome per activity, in run order, which IsErrorResult evaluates after
            // the loop.
            var resultBuff = new List<ProgressReportState>();
            _workTask = new Thread(() =>
            {
                try
                {
                    foreach (var activityWithCallback in arg.ActivitiesWithCallback)
                    {

                        // Each activity begins by resetting State to InProgress, which also sets
                        // IsOperationFinished to false.
                        State = ProgressReportState.InProgress;
                        try
                        {
                            _executedActivity = activityWithCallback.Key;

                            // The activity reports back through this instance (ReportProgress,
                            // ReportError and so on) on this work thread.
                            _executedActivity.Run(this);
                        }
                        catch (ThreadAbortException)
                        {
                            // An abort from HaltCurrentActivity ends the thread here without
                            // recording an outcome; the halt logic sets Halted itself.
                            return;
                        }
                        catch (Exception exc)
                        {
                            // A failed activity is reported, logged and recorded as Error. The
                            // loop then moves on to the next activity, and the failed activity's
                            // callback is not invoked.
                            ReportError(exc);
                            _logger.Log(string.Format("Ошибка выполнения активности {0}: {1}", _executedActivity.GetType(), exc.FullMessage()), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                            resultBuff.Add(ProgressReportState.Error);
                            continue;
                        }

                        // A halted activity ends the whole batch: its callback does not run, and
                        // later activities are not started.
                        if (activityWithCallback.Key.IsHalted)
                        {
                            resultBuff.Add(ProgressReportState.Halted);
                            break;
                        }
                        if (activityWithCallback.Value != null)
                        {
                            // The per-activity callback runs only after a normal run that was not
                            // halted, just before the outcome is recorded as Completed.
                            activityWithCallback.Value();
                        }
                        resultBuff.Add(ProgressReportState.Completed);
                    }
                    // _workTask is cleared before the final steps, so a new run request is
                    // accepted from this point on.
                    _workTask = null;
                    if (arg.NeedUpdateOnComplete)
                    {
                        RaiseUpdate();
                    }

                    // If the dialog was already marked closable during the run, no final state is
                    // set and auto-close is skipped.
                    if (CanCloseDialog) return;

                    IsErrorResult(resultBuff, arg);

                    // This runs after the final State is known, because auto-close depends on it
                    // being exactly Completed.
                    DialogAutoClose();
                }
                catch (ThreadAbortException)
                {
                }
                catch (Exception exc)
                {
                    ReportError(exc);
                }
            });
            _workTask.IsBackground = true;
            _workTask.Start();
        }
        /// <summary>
        /// The checks run in order. If every outcome is Error, the State is Error; otherwise any
        /// Halted gives Halted. Otherwise the State is Completed, and later assignments can
        /// override it: any error gives Error, and validation warnings give
        /// CompletedWithValidationErrors. For example, [Completed, Error] plus one warning ends as
        /// CompletedWithValidationErrors. An empty list makes All true, so it ends as Error.
        /// </summary>
        private void IsErrorResult(List<ProgressReportState> resultBuff, ActivityRunReportingEventArg arg)
        {
            var allErrors = resultBuff.All(r => r == ProgressReportState.Error);
            var hasErrors = resultBuff.Any(r => r == ProgressReportState.Error);
            var hasHalts = resultBuff.Any(r => r == ProgressReportState.Halted);

            // IsError is set by any ReportError call, including calls an activity makes without
            // throwing. It counts as an error even when every recorded outcome is Completed.
            if (IsError)
            {
                hasErrors = true;
            }

            if (allErrors)
            {
                State = ProgressReportState.Error;
            }
            else if (hasHalts)
            {
                State = ProgressReportState.Halted;
            }
            else
            {
                State = ProgressReportState.Completed;

                if (!(arg.MessageOnComplete.IsNullEmptyOrWhiteSpace()))
                {
                    // The custom completion message is applied first, so the error or validation
                    // message below replaces it when either applies.
                    CurrentEvent = arg.MessageOnComplete;
                }

                if (hasErrors)
                {
                    State = ProgressReportState.Error;
                    CurrentEvent = "Операция завершена с некоторым рядом ошибок";
                }

                if(IsValidationError)
                {
                    State = ProgressReportState.CompletedWithValidationErrors;
                    // The word ending is singular for one warning and plural for more than one.
                    CurrentEvent = "Операция завершена. В документ" + (_validationErrorsCount > 1 ? "ах" : "е") + " присутствуют ошибки";
                }

                // Only in the completed branch, each extra entry appends the resource string
                // looked up by its key, followed by its value. For example, MailSendingInfo
                // holding 5 appends that key's resource text and then 5.
                foreach (var pair in _additionalInformation)
                {
                    CurrentEvent += " " + Text.ResourceManager.GetString(pair.Key) + pair.Value.ToString();
                }

            }
        }
        private void DialogAutoClose()
        {
            // Auto-close happens only when the setting is on and the final State is exactly
            // Completed. Error, Halted and CompletedWithValidationErrors keep the protocol open.
            if (_settingsService.GetSetting<bool>(@"inf:CloseProtocolOnSuccess") && State == ProgressReportState.Completed)
            {
                // This runs on the work thread, so the closing is sent to the UI thread. Here
                // CanCloseDialog is set before the event and the close actions, the reverse of the
                // Close command's order.
                _dispatcherService.ExecuteInUIThread(() =>
                {
                    CanCloseDialog = true;// true!
                    _eventAggregator.GetEvent<ProgressReportWorkEvent>().Publish(false);
                    _closeActions.ForEach(e => e());
                });
            }
        }

        //--------------------------------------------------------
        private void SetProtocolForCurrentPage()
        {
            // Page n covers lines (n-1)*60+1 to n*60, so page 3 skips 120 lines and takes up to
            // 60. Enumerating the concurrent queue reads a snapshot, so lines enqueued meanwhile
            // do not disturb it.
            var logLinesForPage = _progressReportLines
                .Skip((CurrentProtocolPage - 1) * MaxProtocolLinesPerPage)
                .Take(MaxProtocolLinesPerPage);

            //Преобразование в одну строку без ICollection<string>.ToArray.Join(Environment.NewLine)
            ProtocolText = string.Join(Environment.NewLine, logLinesForPage.ToArray());
        }
        //--------------------------------------------------------
        private void HaltCurrentActivity()
        {
            // A local copy keeps the halted and polled activity fixed even if the work thread
            // moves _executedActivity on to the next activity.
            var executedActivity = _executedActivity;

            if (executedActivity.IsNotNull())
            {
                // Halt asks the activity to stop, and the loop then polls its RunningStatus until
                // it leaves During.
                executedActivity.Halt();

                var sw = new Stopwatch();
                sw.Start();
                while (executedActivity.RunningStatus == ActivityRunningStatus.During)
                {
                    // If the activity is still running after 2000 ms, the work thread is aborted
                    // and listeners are told to refresh. _workTask is also cleared so new runs are
                    // accepted, and State becomes Halted.
                    if (sw.ElapsedMilliseconds > MaxMillisecondsToWaitStopping)
                    {
                        if (_workTask != null)
                        {
                            _workTask.Abort();
                        }
                        RaiseUpdate();
                        _workTask = null;
                        State = ProgressReportState.Halted;
                        break;
                    }
                    Thread.Sleep(ActivityStoppingWaitTime_Milliseconds);
                }
                sw.Stop();
            }
        }
        //------------------------------------------------------
        private void RaiseUpdate()
        {
            // Publishes three refresh events with null payloads, then asks WPF to re-evaluate the
            // CanExecute state of commands.
            _eventAggregator.GetEvent<MailExchangeCompleteEvent>().Publish(null);
            _eventAggregator.GetEvent<SelectedCompanyChangedEvent>().Publish(null);
            _eventAggregator.GetEvent<UpdateExchangeDetailsEvent>().Publish(null);
            CommandManager.InvalidateRequerySuggested();
        }

        private void SaveZip()
        {
            try
            {
                // Suggests the file name of LinkData.Content and copies that file to the chosen
                // path, overwriting any existing file. Any failure, including a null LinkData, is
                // published as an ErrorEvent rather than thrown.
                var dialog = new Microsoft.Win32.SaveFileDialog()
                {
                    Title = "Сохранить zip-архив",
                    FileName = System.IO.Path.GetFileName(LinkData.Content),
                };
                // ShowDialog returns bool?, so only an explicit confirmation copies the file;
                // cancelling gives false or null.
                if (dialog.ShowDialog() == true)
                {
                    System.IO.File.Copy(LinkData.Content, dialog.FileName, true);
                }
            }
            catch (Exception exc)
            {
                _eventAggregator.GetEvent<ErrorEvent>().Publish(exc.Message);
            }
        }
    }
}
