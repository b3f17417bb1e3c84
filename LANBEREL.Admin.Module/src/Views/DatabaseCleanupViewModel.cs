/*
 * Backs a screen that runs a database cleanup over records whose creation date falls in a chosen
 * range, with six flags choosing what ICleanerService.DatabaseCleanUp handles. The Clear command
 * is enabled once at least one flag is set and an end date is chosen. It clears the protocol,
 * marks the view busy and runs the cleanup on a worker task, handing the service this object as
 * its progress reporter along with a date predicate. The service reports back through the
 * IProgressReport methods, which add protocol messages on the UI thread. An exception from the
 * call opens ErrorDialog, and a missing end date reaches the view through IDataErrorInfo backed by
 * the injected IViewModelErrorsInfo.
 */
namespace LANBEREL.Admin.Module.Views
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using Microsoft.Practices.Prism.Commands;
    using LANBEREL.Infrastructure.Interface;
    using LANBEREL.Infrastructure.Interface.Enums;
    using LANBEREL.Infrastructure.LogicLayer.Entities;
    using LANBEREL.Admin.LogicLayer.Services;
    using LANBEREL.Repository.ProgressReport;
    using LANBEREL.Repository.ProgressReport.Enums;
    using LANBEREL.Utility;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.WPF;
    using LANBEREL.Utility.WPF.Commands;
    using LANBEREL.Infrastructure.DAL.Services;

    public class DatabaseCleanupViewModel : WithCommandsViewModel, IDatabaseCleanupViewModel, IDataErrorInfo, IProgressReport
    {
        protected DateTime? _fromDate;
        protected DateTime? _toDate;
        protected ObservableCollection<IStatusMessage<ProtocolMessageStatus>> _protocolMessages;
        protected bool _isBusy;
        protected ICleanerService _cleanerService;
        protected IApplicationSettingsService _settingService;
        private IViewModelErrorsInfo _errorsInfo;
        /// <summary>
        /// The six flags go to DatabaseCleanUp in this order: distribution Zendatra, Pfr, Fsgs,
        /// then letter Zendatra, Pfr, Fsgs. The worker task reads these fields when it starts, not
        /// the properties.
        /// </summary>
        protected bool _isNotDistributionZendatra;
        protected bool _isNotDistributionPfr;
        protected bool _isNotDistributionFsgs;
        protected bool _isNotLetterZendatra;
        protected bool _isNotLetterPfr;
        protected bool _isNotLetterFsgs;

        public DatabaseCleanupViewModel(IApplicationSettingsService settingService, ICleanerService cleanerService, IViewModelErrorsInfo errorsInfo)
        {
            this._cleanerService = cleanerService;
            this._settingService = settingService;
            this._errorsInfo = errorsInfo;

            // The collection is created once here, and this class clears and refills it rather
            // than replacing it, so a binding to ProtocolMessages stays attached to the same
            // instance.
            this._protocolMessages = new ObservableCollection<IStatusMessage<ProtocolMessageStatus>>();

            this.ConfigureCommands();

            // The view listens to this request, and the worker task raises it with the exception
            // message when the cleanup call throws.
            this.ErrorDialog = new UserDialogRequest();
        }

        public DateTime? FromDate
        {
            get
            {
                return this._fromDate;
            }

            set
            {
                this._fromDate = value;
                this.RaisePropertyChanged(() => this.FromDate);
            }
        }

        public DateTime? ToDate
        {
            get
            {
                return this._toDate;
            }

            set
            {
                this._toDate = value;
                // Picking an end date removes the required-field error that OnClear stores when
                // the date is missing; ClearErrorFor also raises PropertyChanged, so the binding
                // re-reads the now empty error.
                this.ClearErrorFor(() => this.ToDate);
                this.RaisePropertyChanged(() => this.ToDate);
            }
        }

        public bool IsNotDistributionZendatra
        {
            get
            {
                return this._isNotDistributionZendatra;
            }

            set
            {
                this._isNotDistributionZendatra = value;
                this.RaisePropertyChanged(() => this.IsNotDistributionZendatra);
            }
        }

        public bool IsNotDistributionPfr
        {
            get
            {
                return this._isNotDistributionPfr;
            }

            set
            {
                this._isNotDistributionPfr = value;
                this.RaisePropertyChanged(() => this.IsNotDistributionPfr);
            }
        }

        public bool IsNotDistributionFsgs
        {
            get
            {
                return this._isNotDistributionFsgs;
            }

            set
            {
                this._isNotDistributionFsgs = value;
                this.RaisePropertyChanged(() => this.IsNotDistributionFsgs);
            }
        }

        public bool IsNotLetterZendatra
        {
            get
            {
                return this._isNotLetterZendatra;
            }

            set
            {
                this._isNotLetterZendatra = value;
                this.RaisePropertyChanged(() => this.IsNotLetterZendatra);
            }
        }

        public bool IsNotLetterPfr
        {
            get
            {
                return this._isNotLetterPfr;
            }

            set
            {
                this._isNotLetterPfr = value;
                this.RaisePropertyChanged(() => this.IsNotLetterPfr);
            }
        }

        public bool IsNotLetterFsgs
        {
            get
            {
                return this._isNotLetterFsgs;
            }

            set
            {
                this._isNotLetterFsgs = value;
                this.RaisePropertyChanged(() => this.IsNotLetterFsgs);
            }
        }

        public UserDialogRequest ErrorDialog { get; private set; }

        public bool IsBusy
        {
            get
            {
                return this._isBusy;
            }

            // The value is set to true on the calling thread in OnClear and back to false in the
            // task continuation.
            private set
            {
                this._isBusy = value;
                this.RaisePropertyChanged(() => this.IsBusy);
            }
        }

        /// <summary>
        /// The value is exposed as IEnumerable but is the observable collection itself, so a bound
        /// list sees every addition made by AddMessage.
        /// </summary>
        public IEnumerable<IStatusMessage<ProtocolMessageStatus>> ProtocolMessages
        {
            get
            {
                return this._protocolMessages;
            }
        }

        void ConfigureCommands()
        {
            // The view binds the "Clear" key; CanOnClear is the can-execute predicate of the
            // wrapped DelegateCommand.
            this.Commands["Clear"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(this.OnClear, () => this.CanOnClear));
        }

        bool CanOnClear
        {
            get
            {
                // The start date is not required. For example, with only IsNotLetterPfr set and no
                // ToDate the result is false; choosing a ToDate makes it true.
                return (IsNotLetterFsgs || IsNotLetterPfr || IsNotLetterZendatra || 
                    IsNotDistributionFsgs || IsNotDistributionPfr || IsNotDistributionZendatra) && 
                    this.ToDate.HasValue;
            }
        }

        void OnClear()
        {
            // A missing start date becomes 1 January of year 1, the earliest DateTime, so the
            // range then has no lower bound.
            var fDate = this.FromDate ?? new DateTime(1, 1, 1);
            // CanOnClear already demands an end date; this guard still stops a direct call and
            // puts the required-field message on ToDate instead of running the cleanup.
            if (!this.ToDate.HasValue) 
            {
                // The message is stored under ToDate in _errorsInfo; raising PropertyChanged makes
                // the view query the IDataErrorInfo indexer and show it.
                this._errorsInfo[() => this.ToDate] = "Атрибут обязателен для заполнения";
                base.RaisePropertyChanged(() => this.ToDate);
                return;
            }

            // One day is added so that the whole chosen end day is in range: an end date at
            // midnight of day D gives a bound at midnight of D+1, and because the test uses <=, a
            // record stamped exactly at that midnight also matches.
            var tDate = this.ToDate.Value.AddDays(1);
            // The shifted date is kept only in a local, so the field keeps the date the user chose.

            this._protocolMessages.Clear();
            // Busy is set on the calling thread before the task starts, so the view shows the busy
            // state while the cleanup runs.
            this.IsBusy = true;

            // The cleanup runs on a worker task so the UI stays responsive; the service's progress
            // calls therefore arrive off the UI thread.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    // The filter lambda reads the local shifted end date, so a change to ToDate
                    // during the run does not alter which records match.
                    this._cleanerService.DatabaseCleanUp(
                        this._isNotDistributionZendatra,
                        this._isNotDistributionPfr,
                        this._isNotDistributionFsgs,
                        this._isNotLetterZendatra,
                        this._isNotLetterPfr,
                        this._isNotLetterFsgs,
                        this,
                        (DateTime dateCreate) => dateCreate <= tDate && dateCreate >= fDate
                    );
                }

                catch (Exception ex)
                {
                    // The failure is shown through ErrorDialog on the UI thread at Send priority;
                    // messages already in the protocol are left as they were.
                    UIThreadDispatcher.Instance
                            .Invoke(System.Windows.Threading.DispatcherPriority.Send,
                                    new Action(() => { this.ErrorDialog.Raise(ex.Message); }));
                }
            }).ContinueWith((t) =>
            {
                // The exception is caught inside the task, so this continuation runs after success
                // and after failure alike and always clears the busy state.
                this.IsBusy = false;
            });
        }

        /// <summary>
        /// This removes the stored error for the property and then raises PropertyChanged for the
        /// same expression, so a bound control drops its error display.
        /// </summary>
        void ClearErrorFor(Expression<Func<object>> expression)
        {
            this._errorsInfo.ClearDataFor(expression);
            this.RaisePropertyChanged(expression);
        }

        /// <summary>
        /// Both dates are reset through their setters, so change notifications are raised and any
        /// ToDate error is cleared as well.
        /// </summary>
        protected virtual void ClearFilter()
        {
            this.FromDate = null;
            this.ToDate = null;
        }

        string IDataErrorInfo.Error
        {
            get
            {
                return this._errorsInfo.Error;
            }
        }

        /// <summary>
        /// The view asks this indexer per property name after PropertyChanged; the answer comes
        /// from _errorsInfo, where OnClear stores the ToDate error.
        /// </summary>
        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                return this._errorsInfo[columnName];
            }
        }

        /// <summary>
        /// Вывод сообщения о состоянии обработки запроса в окно протокола выполнения работ
        /// </summary>
        /// <param name="progress">Сообщение о состоянии обработки запроса</param>
        public void ReportProgress(string progress)
        {
            // Progress text becomes an Info line in the protocol.
            this.AddMessage(new ProtocolMessage(progress, ProtocolMessageStatus.Info));
        }

        /// <summary>
        /// Сообщение о состянии выполнения запроса в окне протокола выполнения работ с указанием о состоянии текущей обработки обмена
        /// </summary>
        /// <param name="progress">Сообщение</param>
        /// <param name="progressState">Состояние текущего обмена</param>
        public void ReportProgress(string progress, ProgressReportState progressState)
        {
            // The progress state is not used; the text is added as an ordinary Info line.
            this.ReportProgress(progress);
        }

        public void ReportProgress(int percentage)
        {
        }

        /// <summary>
        /// Вывод ошибки
        /// </summary>
        /// <param name="ex">Exception</param>
        public void ReportError(Exception ex)
        {
            // For a SqlException, carriage returns are removed and line feeds become spaces, so
            // "A\r\nB" shows as "A B" on one line. A fixed rollback notice with Error status
            // follows it.
            if (ex is System.Data.SqlClient.SqlException)
            {
                this.AddMessage(new ProtocolMessage((ex.Message.Replace("\r", string.Empty).Replace("\n", " ")), ProtocolMessageStatus.Error));

                this.AddMessage(new ProtocolMessage("Откат изменений...", ProtocolMessageStatus.Error));
                return;
            }

            // Any other exception keeps its message unchanged and is marked with Exception status.
            this.AddMessage(new ProtocolMessage(ex.Message, ProtocolMessageStatus.Exception));
        }

        /// <summary>
        /// Вывод ошибки
        /// </summary>
        public void ReportError(string errorMessage)
        {
            this.AddMessage(new ProtocolMessage(errorMessage, ProtocolMessageStatus.Exception));
        }

        public void ReportValidationError(string errorMessage)
        {
        }

        public void AddAdditionalInformation(string key, object value)
        {
        }

        void AddMessage(IStatusMessage<ProtocolMessageStatus> message)
        {
            // Each addition is handed to UIThreadDispatcher at Send priority, so the bound
            // collection changes on the UI thread even when the service reports from the worker
            // task.
            UIThreadDispatcher.Instance.Invoke(System.Windows.Threading.DispatcherPriority.Send,
                                    new Action(() => { this._protocolMessages.Add(message); }));
        }

        public void ReportHeader(string headerText)
        {
            // Headers are shown as ordinary Info lines, with no separate styling.
            this.ReportProgress(headerText);
        }
    }
}
