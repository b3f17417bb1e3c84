/*
 * Runs TALMETRA and desk-audit checks on a document in the background and feeds the results to two
 * child view models that the check panel binds to. Both constructors give the TALMETRA view model
 * the dialog request objects this class exposes. They also choose how work reaches the UI thread:
 * the dispatcher singleton by default, or a delegate the caller supplies. CheckAsync and
 * CheckWithIncludesAsync run the TALMETRA check, attach navigation handlers to its errors,
 * optionally run the desk-audit check, and finish in Complete, which refreshes the bound counts,
 * invokes the caller's callback and reports failures. SetCheckResults shows results obtained
 * elsewhere through the same refresh path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Tax.Module.Views.DocumentChecksViewUtility;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.TalmetraCheck;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Combines the TALMETRA and desk-audit check view models and shows their results in the check
    /// panel.
    /// </summary>
    internal class TaxDocumentChecksViewModel : WithCommandsViewModel, ITaxDocumentChecksViewModel
    {
        private readonly IDocumentTalmetraCheckViewModel _talmetraVm;
        private readonly IDocumentCameralCheckViewModel _cameralVm;
        
        private Action _onCompleteAction;
        private bool _isShowCheckResults;
        private Action<Action> _runInUI;


        /// <summary>
        /// Unity builds the view model through this constructor. The settings flag is read only
        /// once here, so a later change to the setting does not affect this instance.
        /// </summary>
        [InjectionConstructor]
        public TaxDocumentChecksViewModel(IDocumentTalmetraCheckViewModel talmetraVm, IDocumentCameralCheckViewModel cameralVm, IApplicationSettingsService settingsService)
        {
            _talmetraVm = talmetraVm;
            _cameralVm = cameralVm;
            CameralCheksEnabled = settingsService.GetSetting<bool>("inf:EnableCameralChecks");

            InfoDialog = new UserDialogRequest();
            DetailsDialogRequest = new CanCloseUserDialogRequestt();

            // The TALMETRA view model raises its dialogs through these request objects, which this view
            // model exposes for binding.
            _talmetraVm.SetInfoDialog(InfoDialog);
            _talmetraVm.SetDetailsDialogRequest(DetailsDialogRequest);

            // This is the default UI marshalling; the overload below replaces it after this
            // constructor has run.
            _runInUI = (action) => {UIThreadDispatcher.Instance.Invoke(action);};

            ConfigureCommands();
        }

        /// <summary>
        /// Lets a caller supply its own UI marshalling. The chained constructor runs first, so the
        /// dispatcher delegate it sets is overwritten here.
        /// </summary>
        public TaxDocumentChecksViewModel(IDocumentTalmetraCheckViewModel talmetraVm, IDocumentCameralCheckViewModel cameralVm, Action<Action> runInUI, IApplicationSettingsService settingsService)
            : this(talmetraVm, cameralVm, settingsService)
        {
            _runInUI = runInUI;
        }

        public bool KeepAlive { get { return false; } }

        public int TalmetraErCount
        {
            // Reads as 0 until an TALMETRA result exists.
            get { return (_talmetraVm.TalmetraResult == null) ? 0 : _talmetraVm.TalmetraResult.Errors.Count(); }
        }

        public int CameralErCount
        {
            get { return _cameralVm.CameralErrorsCount; }
        }

        public IDocumentTalmetraCheckViewModel TalmetraInfo
        {
            get { return _talmetraVm; }
        }

        public IDocumentCameralCheckViewModel CameralInfo
        {
            get { return _cameralVm; }
        }

        public bool CameralCheksEnabled { get; private set; }

        /// <summary>
        /// Replaces any action stored earlier.
        /// </summary>
        public void SetTalmetraCompletedAction(Action act)
        {
            _onCompleteAction = act;
        }

        public UserDialogRequest InfoDialog { get; private set; }
        public CanCloseUserDialogRequestt DetailsDialogRequest { get; private set; }

        public bool IsShowCheckResults
        {
            get
            {
                return _isShowCheckResults;
            }
            set
            {
                _isShowCheckResults = value;
                RaisePropertyChanged(() => IsShowCheckResults);
            }
        }

        /// <summary>
        /// A null argument keeps the current results for that check. Desk-audit results are wrapped
        /// lazily by Select, so each enumeration creates new adapters. RefreshInfo always runs,
        /// which also opens the result panel.
        /// </summary>
        public void SetCheckResults(ITalmetraResult talmetraResult, IEnumerable<ICameralCheckResult> cameralResults)
        {
            if(talmetraResult != null)
            {
                _talmetraVm.TalmetraResult = talmetraResult;
            }
            if(cameralResults != null)
            {
                _cameralVm.CameralResults = cameralResults.Select(x => new CameralCheckResultAdapter(x)).Cast<ICameralCheckResultAdapter>();
            }
            RefreshInfo();
        }

        /// <summary>
        /// Runs on a worker thread. The TALMETRA check finishes first, so its errors exist before
        /// navigation handlers are attached. The desk-audit check runs only after that.
        /// getActualDataFunc is called once for each check, so each one gets a fresh stream.
        /// </summary>
        public Task CheckAsync(IDocument document, Func<System.IO.Stream> getActualDataFunc, Func<IList< ITalmetraError>,IEnumerable<KeyValuePair<ITalmetraError,NavigateToTalmetraErrorDelegate>>> navigateFunc, Action callback)
        {
            // The returned task is the continuation, so awaiting it also waits for Complete and
            // the callback.
            return Task.Factory.StartNew(() =>
              {
                  // A null task means no TALMETRA check ran: there is no wait and no navigation
                  // handlers are attached, but the desk-audit check may still run.
                  var talmetraTask = TalmetraInfo.StartCameralDocumentChecks(document, getActualDataFunc());
                  if(talmetraTask != null)
                  {
                      // Blocks the worker thread until the check ends. If the check faulted,
                      // WaitAll throws and the desk-audit check is skipped, leaving Complete to
                      // report the error.
                      Task.WaitAll(talmetraTask);

                      if (navigateFunc != null)
                      {
                          // navigateFunc pairs each TALMETRA error with a navigation handler. A null
                          // result attaches none.
                          var setHandlerPairs = navigateFunc(TalmetraInfo.TalmetraResult.Errors);
                          if (setHandlerPairs != null)
                              TalmetraInfo.CommandForNavigateTalmetraError(setHandlerPairs);
                      }
                  }

                  // Desk-audit checks run only when the setting read in the constructor enabled
                  // them; this call passes an empty list of included documents.
                  if (CameralCheksEnabled)
                  {
                      var camTask = CameralInfo.StartCameralDocumentChecks(document, getActualDataFunc(), new List<IDocument>(),
                                                                           // Запрашиваем обновление, когда будет получен ответ от сервера камерального контроля.
                                                                           () => RaisePropertyChanged(() => CameralErCount));

                      // A failure here faults the outer task, and Complete reports it.
                      if (camTask != null)
                          Task.WaitAll(camTask);
                  }
              }).ContinueWith(task => Complete(task, document, callback));
        }

        /// <summary>
        /// Fire-and-forget variant with no callback. The task is discarded, so failures surface
        /// only through the info dialog raised by Complete.
        /// </summary>
        public void Check(IDocument document, Func<System.IO.Stream> getActualDataFunc, Func<IList<ITalmetraError>, IEnumerable<KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>>> navigateFunc)
        {
            CheckAsync(document, getActualDataFunc, navigateFunc, null);
        }

        /// <summary>
        /// Follows the same sequence as CheckAsync, but the TALMETRA list check receives the
        /// included documents and the desk-audit check receives their keys. Because includes.Keys
        /// is read when desk-audit checks are enabled, includes must not be null then. No task is
        /// returned to the caller.
        /// </summary>
        public void CheckWithIncludesAsync(IDocument document, IDictionary<IDocument, IFormInfo> includes,
            Func<System.IO.Stream> getActualDataFunc, Func<IList<ITalmetraError>, IEnumerable<KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>>> navigateFunc, Action callback)
        {
            Task.Factory.StartNew(() =>
              {
                  var talmetraTask = TalmetraInfo.StartCameralListDocumentCheck(document, getActualDataFunc(), includes);
                  if(talmetraTask != null)
                  {
                      Task.WaitAll(talmetraTask);

                      if (navigateFunc != null)
                      {
                          var setHandlerPairs = navigateFunc(TalmetraInfo.TalmetraResult.Errors);
                          if (setHandlerPairs != null)
                              TalmetraInfo.CommandForNavigateTalmetraError(setHandlerPairs);
                      }
                  }

                  if (CameralCheksEnabled)
                  {
                      var camTask = CameralInfo.StartCameralDocumentChecks(document, getActualDataFunc(), includes.Keys,
                                                                           // Запрашиваем обновление, когда будет получен ответ от сервера камерального контроля.
                                                                           () => RaisePropertyChanged(() => CameralErCount));

                      if (camTask != null)
                          Task.WaitAll(camTask);
                  }
              }).ContinueWith(task => Complete(task, document, callback));
        }

        /// <summary>
        /// The callback runs however the check ended, so the caller can release what it holds. A
        /// check that threw leaves the document unchecked and shows its error.
        /// </summary>
        private void Complete(Task check, IDocument document, Action callback)
        {
            // Refreshes and opens the panel even after a failure, so any partial results are still
            // shown.
            RefreshInfo();
            if(callback != null)
            {
                callback();
            }
            if (check.IsFaulted)
            {
                // Resets the state so the document reads as unchecked again. GetBaseException
                // unwraps the AggregateException so the innermost message is shown.
                document.CheckState = CheckDocumentState.None;
                _runInUI(() => InfoDialog.Raise(check.Exception.GetBaseException().Message));
            }
        }

        private void ConfigureCommands()
        {
            // Close only hides the panel; the results stay in the child view models until the next
            // check or SetCheckResults call.
            _commands["Close"] = new DelegateCommand(() => { IsShowCheckResults = false;});
        }

        private void RefreshInfo()
        {
            // All notifications are raised inside one UI-thread call, because RefreshInfo is
            // reached from worker threads through Complete. IsShowCheckResults is set first, so
            // the panel opens before the counts are re-read.
            _runInUI(() =>
                {
                    IsShowCheckResults = true;
                    RaisePropertyChanged(() => TalmetraErCount);
                    RaisePropertyChanged(() => TalmetraInfo.TalmetraResult);
                    RaisePropertyChanged(() => TalmetraInfo.TalmetraResult.Errors);
                    RaisePropertyChanged(() => CameralInfo);
                    RaisePropertyChanged(() => CameralErCount);
                });
        }
    }
}
