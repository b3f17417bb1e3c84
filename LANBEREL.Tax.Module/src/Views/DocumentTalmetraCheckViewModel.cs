/*
 * Runs TALMETRA checks in the background, keeps the last result for display and marks checked
 * documents with a check state. Every entry point goes through RunCheck, which raises the busy
 * flag, runs the check on a worker thread and stores the result in TalmetraResult. The navigation
 * command, registered in the constructor, looks up the clicked error among the pairs supplied by
 * CommandForNavigateTalmetraError and runs their delegates. Any message from a delegate goes to
 * the dialog set by SetInfoDialog.
 */
namespace LANBEREL.Tax.Module.Views
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
    using LANBEREL.Repository.Enums;
    using LANBEREL.TalmetraCheck;
    using LANBEREL.TalmetraCore.Entities;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Tax.FormInfrastructure.Talmetra;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Format and logic check (TALMETRA) of a document, its included parts or a power of attorney;
    /// the errors can lead to the form field they concern.
    /// </summary>
    internal class DocumentTalmetraCheckViewModel : WithCommandsViewModel, IDocumentTalmetraCheckViewModel
    {
        private readonly ITaxTalmetraService _talmetraService;
        private ITalmetraResult _talmetraResult;
        private bool _isTalmetraBussy;
        /// <summary>
        /// Starts empty, so the navigation command does nothing until pairs are supplied.
        /// </summary>
        private IEnumerable<KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>> _navigateActions =
            Enumerable.Empty<KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>>();
        private UserDialogRequest _infoDialog;
        private CanCloseUserDialogRequestt _detailsDialogRequest;

        public DocumentTalmetraCheckViewModel(ITaxTalmetraService talmetraService)
        {
            _talmetraService = talmetraService;
            // Stored under this key in the base command table; its argument is the error to
            // navigate from.
            _commands["NavigateToFormFromTalmetraError"] = new DelegateCommand<ITalmetraError>(NavigateToFormHandle);
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        public bool IsTalmetraBussy
        {
            get { return _isTalmetraBussy; }
            private set
            {
                _isTalmetraBussy = value;
                RaisePropertyChanged(() => IsTalmetraBussy);
            }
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

        /// <summary>
        /// Checks the given content; the document gets the check state of the result.
        /// </summary>
        public Task StartCameralDocumentChecks(IDocument DocumentToCheck, Stream ActualDocumentData)
        {
            return RunCheck(() =>
            {
                var result = Check(ActualDocumentData);
                // Any error at all marks the document Error, and an empty error list marks it
                // Validate.
                DocumentToCheck.CheckState = result.Errors.Count > 0 ? CheckDocumentState.Error : CheckDocumentState.Validate;
                return result;
            });
        }

        public Task StartCameralDocumentChecks(Stream actualDocumentData)
        {
            // Runs the same check with no document, so no check state is set.
            return RunCheck(() => Check(actualDocumentData));
        }

        /// <summary>
        /// Checks the document and then each included part; the errors of the parts are added to the
        /// result of the document.
        /// </summary>
        public Task StartCameralListDocumentCheck(IDocument DocumentToCheck, Stream ActualDocumentData, IDictionary<IDocument, IFormInfo> Includes = null)
        {
            return RunCheck(() =>
            {
                var result = Check(ActualDocumentData);
                // A null Includes dictionary means only the document itself is checked.
                foreach (var include in Includes ?? new Dictionary<IDocument, IFormInfo>())
                {
                    // Each part's content is rewound before it is checked, and the part gets its
                    // state from its own errors only.
                    include.Key.Content.Position = 0;
                    var includeResult = _talmetraService.Check(include.Key.Content);
                    include.Key.CheckState = includeResult.Errors.Count > 0 ? CheckDocumentState.Error : CheckDocumentState.Validate;
                    foreach (var error in includeResult.Errors)
                    {
                        result.Errors.Add(error);
                    }
                }

                // The state covers the merged list, so an error found only in a part still marks
                // the whole document: 0 errors of its own plus 2 from a part gives Error with 2
                // errors.
                DocumentToCheck.CheckState = result.Errors.Count > 0 ? CheckDocumentState.Error : CheckDocumentState.Validate;
                return result;
            });
        }

        public Task StartProcurationTalmetraCheck(Stream ActualDocumentData)
        {
            return RunCheck(() =>
            {
                // The power of attorney is checked by its own service method and sets no document
                // state.
                ActualDocumentData.Position = 0;
                return _talmetraService.CheckProcuration(ActualDocumentData);
            });
        }

        public void CommandForNavigateTalmetraError(IEnumerable<KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>> actions)
        {
            // Null clears the navigation pairs.
            _navigateActions = actions ?? Enumerable.Empty<KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>>();
        }

        public void SetInfoDialog(UserDialogRequest dialog)
        {
            _infoDialog = dialog;
        }

        public void SetDetailsDialogRequest(CanCloseUserDialogRequestt dialog)
        {
            _detailsDialogRequest = dialog;
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        private ITalmetraResult Check(Stream data)
        {
            // Rewound so the check reads from the start, however far the stream was read before.
            data.Position = 0;
            return _talmetraService.Check(data);
        }

        /// <summary>
        /// Runs the check in the background; the busy flag is reset however the check ends.
        /// </summary>
        private Task RunCheck(Func<ITalmetraResult> check)
        {
            // Set before the task starts, so the busy state shows at once.
            IsTalmetraBussy = true;
            return Task.Factory.StartNew(() =>
            {
                try
                {
                    // If the check throws, the previous result stays, the flag is still cleared
                    // and the exception faults the returned task.
                    TalmetraResult = check();
                }
                finally
                {
                    IsTalmetraBussy = false;
                }
            });
        }

        /// <summary>
        /// Runs the navigation registered for the error; a message of the navigation goes to the
        /// info dialog.
        /// </summary>
        private void NavigateToFormHandle(ITalmetraError error)
        {
            // Keys are compared with ==, so only the same error instance matches; every matching
            // pair runs, in order.
            foreach (var pair in _navigateActions.Where(p => p.Key == error))
            {
                // The delegate gets a callback that raises the info dialog with its message,
                // through IfNotNullExecute on that dialog.
                pair.Value(msg => _infoDialog.IfNotNullExecute(d => d.Raise(msg)));
            }
        }
    }
}
