/*
 * Runs a manual update as soon as it is constructed and reports its progress to a dialog.
 * SetupViewModel builds one request set of four update requests and schedules each resulting
 * activity with this object as the progress reporter, then starts the scheduler. The scheduler's
 * activities call back through the reporting methods. Text reports become time-stamped protocol
 * messages added on the dispatcher thread, and errors are held in Exception. Either the
 * scheduler's WorkDone event or the Cancel command ends the busy state and clears the scheduler;
 * only Cancel also asks the dialog to close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity.Utility;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Repository.ProgressReport.Enums;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.WPF.Common;
using TORDALOR.Utility.Misc;
using TORDALOR.UpdateServiceProxy.UpdateServiceReference;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Interactions;
using LANBEREL.Repository.Enums;
using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.Infrastructure.Module.Views
{
    public class UpdaterProcessDialogViewModel : BaseViewModel, IUpdaterProcessDialogViewModel, IShedulProgressReport
    {
        #region ctor / fields

        private ThreadDispatcher dispatcher;
        private ICommandCollection _commands;
        private IApplicationSettingsService _settingsService;
        private IUpdateRequestService _updateService;
        private IUpdateActivityScheduler _scheduler;

        public UpdaterProcessDialogViewModel(IApplicationSettingsService settingsService, IEventAggregator eventAggregator, IUpdateRequestService updateService, IUpdateActivityScheduler scheduler)
        {
            _commands = new CommandCollection();
            _settingsService = settingsService;
            _updateService = updateService;
            _scheduler = scheduler;
            SetupViewModel();
            ConfigureCommands();
        }
        #endregion


        #region presenter properties

        public ICommandCollection Commands
        {
            get
            {
                return _commands;
            }

            set
            {
                _commands = value;
                RaisePropertyChanged(() => Commands);
            }
        }


        private bool _isBusy;
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }

            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        private bool _canClose;
        public bool CanCloseDialog
        {
            get
            {
                return _canClose;
            }
            private set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }
        #endregion


        private void SetupViewModel()
        {
            // The dispatcher and the message collection are created before any activity is
            // scheduled, because AddMessage needs both as soon as an activity reports.
            dispatcher = ThreadDispatcher.Instance;

            _protocolMessages = new ObservableCollection<IStatusMessage<ProtocolMessageStatus>>();

            IGetUpdateRequestResult requestResult = _updateService.RequestSet(UpdateMode.Manual)
                                .Request(UpdateRequestNames.UpdateSps)
                                .Request(UpdateRequestNames.UpdateFLK)
                                .Request(UpdateRequestNames.UpdateProsecutorParts)
                                .Request(UpdateRequestNames.UpdateProsecutorResources);
            // Every activity returned by Done is scheduled with this instance as its reporter, so
            // all of their messages land in ProtocolMessages.
            foreach (var updateActivity in requestResult.Done())
            {
                _scheduler.Shedule(updateActivity, this);
            }
            IsBusy = true;
            // The handler is attached before Start, so a run that finishes quickly still clears
            // IsBusy.
            _scheduler.WorkDone += _scheduler_WorkDone;
            _scheduler.Start();
        }

        /// <summary>
        /// Resets the busy flag and clears the scheduler, but leaves the dialog open so the
        /// protocol can still be read.
        /// </summary>
        private void _scheduler_WorkDone(object sender, EventArgs e)
        {
            IsBusy = false;
            _scheduler.Clear();
        }

        private void ConfigureCommands()
        {
            // Cancel does the same cleanup as WorkDone and additionally sets CanCloseDialog.
            _commands["Cancel"] = new InputCommand(() =>
            {
                IsBusy = false;
                _scheduler.Clear();
                CanCloseDialog = true;
            });
        }

        public IEnumerable<IStatusMessage<ProtocolMessageStatus>> ProtocolMessages
        {
            get
            {
                return _protocolMessages;
            }
        }

        #region IProgress

        #region Message Processing

        private ObservableCollection<IStatusMessage<ProtocolMessageStatus>> _protocolMessages;


        public void ReportProgress(string progress)
        {
            // Each line is prefixed with the local time to hundredths of a second, for example
            // "14:05:09.37 : Downloading".
            var str = string.Format("{0} : {1}", DateTime.Now.ToString("HH:mm:ss.ff"), progress);
            AddMessage(new ProtocolMessage(str, ProtocolMessageStatus.Info));
        }

        /// <summary>
        /// The progress state is dropped, and the text is logged like any other progress line.
        /// </summary>
        public void ReportProgress(string progress, ProgressReportState progressState)
        {
            ReportProgress(progress);
        }

        public void ReportProgress(int percentage)
        {

        }

        /// <summary>
        /// Headers are logged as ordinary time-stamped lines.
        /// </summary>
        public void ReportHeader(string headerText)
        {
            ReportProgress(headerText);
        }

        public void ReportError(Exception ex)
        {
            Exception = ex;
        }

        /// <summary>
        /// The message is wrapped in a new Exception, which replaces any earlier error.
        /// </summary>
        public void ReportError(string errorMessage)
        {
            Exception = new Exception(errorMessage);
        }

        public void ReportValidationError(string errorMessage)
        {
        }

        public bool HasError
        {
            get
            {
                return Exception.IsNotNull();
            }
        }

        Exception _exception;
        public Exception Exception
        {
            get
            {
                return _exception;
            }
            private set
            {
                // Assigning the same exception twice raises no notifications. Otherwise, both
                // Exception and the derived HasError are announced.
                if (_exception == value)
                {
                    return;
                }
                _exception = value;
                RaisePropertyChanged(() => Exception);
                RaisePropertyChanged(() => HasError);
            }
        }

        public void ClearError()
        {
            Exception = null;
        }

        public void AddAdditionalInformation(string key, object value)
        {
        }

        /// <summary>
        /// Invoke with Send priority adds the message synchronously on the dispatcher's thread, so
        /// the ObservableCollection is only changed there even when an activity reports from a
        /// worker thread.
        /// </summary>
        private void AddMessage(IStatusMessage<ProtocolMessageStatus> message)
        {
            dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                _protocolMessages.Add(message)));
        }
        #endregion
        #endregion
    }
}
