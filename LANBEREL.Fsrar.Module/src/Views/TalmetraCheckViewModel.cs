/*
 * Runs the check of a document in the background and shows the result. StartDocumentCheckTask
 * copies the current data into the document's Content and passes it to the check service. It
 * stores the returned result and marks the document as Error or Validate. IsTalmetraBusy is raised
 * for the whole run, and a second start is refused while it is set. Two commands act on the stored
 * result: one writes the errors to a text file, and one runs the navigation delegate registered
 * for an error. That navigation needs SetNavigationTalmetraError to have been called first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using System.Linq.Expressions;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;

using LANBEREL.Utility;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.TalmetraCheck;
using LANBEREL.TalmetraCore.Enums;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.LogicLayer;
using LANBEREL.Fsrar.FormInfrastructure.Talmetra;

namespace LANBEREL.Fsrar.Module.Views
{
    internal class TalmetraCheckViewModel : WithCommandsViewModel, ITalmetraCheckViewModel
    {
        IEventAggregator _eventAggregator;
        ILoggerFacade _logger;
        IFsrarTalmetraService _talmetraService;

        ITalmetraResult _talmetraResult;
        bool _isTalmetraBusy;

        /// <summary>
        /// Pairs each error with the delegate that navigates to its source. The field stays null
        /// until SetNavigationTalmetraError assigns it.
        /// </summary>
        IEnumerable<TORDALOR.Utility.Misc.Tuple<ITalmetraError, NavigateToTalmetraErrorDelegate>> _actions;
        /// <summary>
        /// A new source is created for each check, replacing the previous one. Its token is passed
        /// to StartNew, and the finalizer cancels the latest one.
        /// </summary>
        System.Threading.CancellationTokenSource _checkTokenSource;
        UserDialogRequest _navigateInfoDialog;

        public TalmetraCheckViewModel(IEventAggregator eventAggregator, ILoggerFacade logger, IFsrarTalmetraService talmetraService)
        {
            _eventAggregator = eventAggregator;
            _logger = logger;
            _talmetraService = talmetraService;
            ConfigureTalmetraCommands();
        }

        /// <summary>
        /// Cancels only the most recent check's token. The work delegate never reads the token, so
        /// cancelling only prevents a task that has not yet started from running.
        /// </summary>
        ~TalmetraCheckViewModel()
        {
            if (_checkTokenSource != null)
            {
                _checkTokenSource.Cancel();
            }
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        public ITalmetraResult TalmetraResult 
        {
            get { return _talmetraResult; }
            set
            {
                _talmetraResult = value;
                RaisePropertyChanged(() => TalmetraResult);
            }
        }

        public bool IsTalmetraBusy
        {
            get { return _isTalmetraBusy; }
            set
            {
                _isTalmetraBusy = value;
                RaisePropertyChanged(() => IsTalmetraBusy);
            }
        }

        /// <summary>
        /// Replaces any earlier navigation list and dialog. NavigateToFormHandle reads both fields
        /// when the navigation command executes.
        /// </summary>
        public void SetNavigationTalmetraError(IEnumerable<TORDALOR.Utility.Misc.Tuple<ITalmetraError, NavigateToTalmetraErrorDelegate>> actions, UserDialogRequest navigateInfoDialog)
        {
            _actions = actions;
            _navigateInfoDialog = navigateInfoDialog;
        }

        /// <summary>
        /// Returns null when a check is already running, so callers must handle a null task.
        /// Otherwise it returns the continuation, which completes once the busy flag has been
        /// cleared.
        /// </summary>
        public System.Threading.Tasks.Task StartDocumentCheckTask(IDocument documentToCheck, Stream actualDocumentData)
        {
            if (IsTalmetraBusy)
            {
                return null;
            }

            // Empties the previous result's error list in place, so anything bound to it shows no
            // errors while the new check runs.
            if (TalmetraResult != null && TalmetraResult.Errors.Count > 0)
            {
                TalmetraResult.Errors.Clear();
            }

            // The busy flag is set on the calling thread before the task is queued. This closes
            // the window in which a second call could pass the guard above.
            IsTalmetraBusy = true;
            _checkTokenSource = new System.Threading.CancellationTokenSource();
            return System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    // Rewinds the source and truncates Content before copying, so no old bytes
                    // survive. For example, if Content held 10 bytes and the new data is 6, then
                    // without SetLength(0) 4 stale bytes would remain. The final rewind lets Check
                    // read from the start.
                    actualDocumentData.Position = 0;
                    documentToCheck.Content.SetLength(0);
                    actualDocumentData.StreamCopyTo(documentToCheck.Content);
                    documentToCheck.Content.Position = 0;

                    var result = _talmetraService.Check(documentToCheck.Content); 
                    // Any error at all marks the document as Error; an empty error list marks it
                    // as Validate.
                    documentToCheck.CheckState = result.Errors.Count > 0
                        ? CheckDocumentState.Error
                        : CheckDocumentState.Validate;

                    TalmetraResult = result;
                    // The setter above already raised TalmetraResult from the worker thread; raising
                    // again on the UI thread, together with the nested Errors path, makes bindings
                    // on both refresh.
                    UIThreadDispatcher.Instance.Invoke(() =>
                        {
                            RaisePropertyChanged(() => documentToCheck.CheckState);
                            RaisePropertyChanged(() => TalmetraResult);
                            RaisePropertyChanged(() => TalmetraResult.Errors);
                        });
                }
                catch (Exception ex)
                {
                    // The failure is published on the UI thread. The continuation below clears the
                    // busy flag again in every case.
                    UIThreadDispatcher.Instance.Invoke(() => 
                        {
                            _eventAggregator.GetEvent<ApplicationErrorEvent>().Publish(ex);
                            IsTalmetraBusy = false;
                        });
                }
            },
            _checkTokenSource.Token)
            .ContinueWith(t =>
            {
                // Runs whatever the outcome of the task, whether it completed, faulted or was
                // cancelled.
                IsTalmetraBusy = false;
            });
        }

        /// <summary>
        /// Stores both commands in _commands under these keys, which are the names the commands are
        /// looked up by.
        /// </summary>
        void ConfigureTalmetraCommands()
        {
            _commands["SaveTalmetraResultsToText"] = new DelegateCommand(SaveTalmetraResultsToTextHandle);
            _commands["NavigateToFormFromTalmetraError"] = new DelegateCommand<ITalmetraError>(NavigateToFormHandle);
        }

        /// <summary>
        /// Matches the error by reference, so it must be the same instance that was registered
        /// through SetNavigationTalmetraError. Every matching entry is invoked, and it throws if no
        /// navigation list has been set.
        /// </summary>
        void NavigateToFormHandle(ITalmetraError error)
        {
            foreach(var tuple in _actions)
            {
                if (tuple.First == error)
                {
                    // Gives the navigation delegate a way to report a message; the message is
                    // shown through the stored dialog request.
                    Action<string> setInfo = msg => 
                    {
                        _navigateInfoDialog.Raise(msg);
                    };
                    tuple.Second(setInfo);
                }
            }
        }

        public void SaveTalmetraResultsToTextHandle()
        {
            var dialog = new SaveFileDialog()
            {
                Filter = "Текстовые файлы|*.txt",
                FileName = "ФЛК.txt",
            };
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    var sb = new StringBuilder();

                    if (TalmetraResult != null && TalmetraResult.Errors != null && TalmetraResult.Errors.Any())
                    {
                        for (int i = 0; i < TalmetraResult.Errors.Count; i++)
                        {
                            var error = TalmetraResult.Errors[i];                            
                            sb.AppendLine(string.Format(
                                "{0}. [{1}] - [{2}]",
                                i + 1,
                                error.TalmetraErrorSource == TalmetraErrorSource.CommonByXSD
                                ? (error as IXsdTalmetraError).LineNumber.ToString()
                                : string.Empty,
                                error.Description
                            ));
                        }
                    }
                    else
                    {
                        // This text is also written when no check has produced a result yet.
                        sb.AppendLine("Ошибок не обнаружено.");
                    }

                    File.WriteAllText(dialog.FileName, sb.ToString());
                }
                catch (Exception ex)
                {
                    // Write failures are only logged; nothing is rethrown or shown to the user.
                    _logger.Log(ex.Message, Category.Exception, Priority.Medium);
                }
            }
        }
    }
}
