/*
 * Backs a dialog that lists form template summaries from a repository, filters them by Okud value,
 * by name and by whether older versions are shown, and lets the user pick one or update the
 * template set. Loading runs on a background task that stores all summaries in _allMetaForms and
 * calls AcceptFilter, which rebuilds the bound MetaForms collection on the UI thread. Every filter
 * setter calls AcceptFilter again on its own thread. Closing is signalled through CanCloseDialog,
 * set by the select and close commands. Updates run through a second dialog whose view model
 * receives ManuallyUpdate and AutomaticallyUpdate as callbacks, and each path ends by reloading
 * the repository and starting a fresh load.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Repositories;
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using Task = System.Threading.Tasks.Task;

namespace LANBEREL.Fsgs.Module.Views
{
    [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
    public sealed class ReportListViewModel : WithCommandsViewModel, IReportListViewModel
    {
        private bool _isFilterExpanded;
        private readonly IMetaFormRepository _metaFormRepository;
        private readonly IShellExecuteHelper _externalHelper;
        private readonly IFsgsSettingsService _settingsService;
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFsgsActivitiesSet _activitiesSet;
        private readonly IDispatcherService _dispatcherService;
        /// <summary>
        /// Belongs to the most recent load; a new load cancels the previous source before replacing
        /// it.
        /// </summary>
        private CancellationTokenSource _tokenSource;
        private IMetaFormSummary _selectedMetaForm;
        /// <summary>
        /// Starts empty so AcceptFilter can run before the first load finishes without a null
        /// check.
        /// </summary>
        private IEnumerable<IMetaFormSummary> _allMetaForms = Enumerable.Empty<IMetaFormSummary>();
        private string _okudFilter;
        private string _formNameFilter;
        private bool _isShowOldTemplates;
        private bool _isBackgoundWorkStarted;
        private bool _canClose;
        private readonly IHostContentFactory _hostFactory;
        private readonly IErrorsHandlerService _errorsHandlerService;

        public ReportListViewModel(IShellExecuteHelper externalHelper,
                                   IFsgsSettingsService settingsService,
                                   IMetaFormRepository metaFormRepository,
                                   IRegionManager regionManager,
                                   IEventAggregator eventAggregator,
                                   IHostContentFactory hostFactory,
                                   IErrorsHandlerService errorsHandlerService,
                                   IFsgsActivitiesSet activitiesSet,
                                   IDispatcherService dispatcherService)
        {
            _externalHelper = externalHelper;
            _settingsService = settingsService;
            _metaFormRepository = metaFormRepository;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _hostFactory = hostFactory;
            _errorsHandlerService = errorsHandlerService;
            _activitiesSet = activitiesSet;
            _dispatcherService = dispatcherService;

            DialogRequest = new CanCloseUserDialogRequestt();
            UpdateDialogRequest = new CanCloseUserDialogRequestt();

            ConfigureCommands();

            // Starts the first load with a 500 ms delay before the repository read; the field
            // assignment below skips change notification because no view is bound yet.
            LoadMetaFormSummariesAsync(true);

            _isFilterExpanded = true;
        }

        #region Launching

        /// <summary>
        /// Returns true when the item should stay: a null, or blank-after-normalizing, filter
        /// matches everything, as does an empty target; otherwise it is a case-insensitive
        /// substring test on whitespace-collapsed text. Example: target "0503  117" with filter "3
        /// 117" normalizes to "0503 117", which contains "3 117", so it matches.
        /// IsNullOrEmpty(target) is checked first so a null target never reaches ToLower.
        /// </summary>
        private bool ContainsIsNullOrEmptyTrimmed(string target, string value)
        {
            if (value == null) return true;
            value = SingleLineFormat(value);
            return string.IsNullOrEmpty(value) || string.IsNullOrEmpty(target)
                                               || SingleLineFormat(target.ToLower()).Contains(value.ToLower());
        }

        /// <summary>
        /// Flattens text to one line: trims only spaces, turns tabs and newlines into spaces, drops
        /// carriage returns, then collapses runs of spaces. Trim runs before the tab replacement,
        /// so a leading tab still ends up as a leading space. Throws on null, so callers must
        /// guard.
        /// </summary>
        private string SingleLineFormat(string str)
        {
            str = str.Trim(' ').Replace("\t", " ")
                     .Replace("\r", string.Empty)
                     .Replace("\n", " ");
            // Each pass halves a run of spaces, e.g. four spaces become two and then one, so the
            // loop repeats until no double space is left.
            do
            {
                str = str.Replace("  ", " ");
            } while (str.Contains("  "));
            return str;
        }

        #endregion

        #region Properties

        public bool IsFilterExpanded
        {
            get { return _isFilterExpanded; }

            set
            {
                _isFilterExpanded = value;
                RaisePropertyChanged(() => IsFilterExpanded);
            }
        }

        public ObservableCollection<IMetaFormSummary> MetaForms { get; } = new ObservableCollection<IMetaFormSummary>();

        public string OkudFilter
        {
            get { return _okudFilter; }

            set
            {
                _okudFilter = value;
                RaisePropertyChanged(() => OkudFilter);
                AcceptFilter();
            }
        }

        public string FormNameFilter
        {
            get { return _formNameFilter; }

            set
            {
                // Stored lowercased, with null mapped to empty, unlike OkudFilter, which is kept
                // as typed; matching lowercases both sides anyway.
                _formNameFilter = value != null ? value.ToLower() : string.Empty;
                RaisePropertyChanged(() => FormNameFilter);
                AcceptFilter();
            }
        }

        public bool IsShowOldTemplates
        {
            get { return _isShowOldTemplates; }

            set
            {
                _isShowOldTemplates = value;
                RaisePropertyChanged(() => IsShowOldTemplates);
                AcceptFilter();
            }
        }

        public bool IsBusy
        {
            get { return _isBackgoundWorkStarted; }

            set
            {
                // Set to true on the calling thread by loads and manual updates, and back to false
                // only at the end of the background load action.
                _isBackgoundWorkStarted = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public IMetaFormSummary SelectedMetaForm
        {
            get => _selectedMetaForm;

            set
            {
                _selectedMetaForm = value;
                RaisePropertyChanged(() => SelectedMetaForm);
            }
        }

        /// <summary>
        /// Checked by the dialog host to close; both the select and close commands set it, and they
        /// differ only in whether SelectedMetaForm is kept.
        /// </summary>
        public bool CanCloseDialog
        {
            get => _canClose;

            private set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public CanCloseUserDialogRequestt DialogRequest { get; set; }

        public CanCloseUserDialogRequestt UpdateDialogRequest { get; set; }

        #endregion

        #region Commands

        private void ConfigureCommands()
        {
            _commands["SwitchFilterExpand"] = new DelegateCommand(HandleSwitchFilterExpand);
            // Wrapped so the Select button's enabled state follows SelectedMetaForm being
            // non-null.
            _commands["SelectCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(SelectCommandExecute,
                                                                                              SelectCommandCanExecute));
            _commands["ClearFilterCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(ClearFilterCommandExecute,
                                                                                                   ClearFilterCommandCanExecute));
            _commands["OpenDirectoryCommand"] = new DelegateCommand(OpenDirectoryCommandExecute);
            _commands["CloseCommand"] = new DelegateCommand(() =>
            {
                // Clearing the selection before closing leaves SelectedMetaForm null after a
                // close, while SelectCommand leaves it set.
                SelectedMetaForm = null;
                CanCloseDialog = true;
            });
            _commands["UpdateFormsCommand"] = new DelegateCommand(UpdateFormsHandle);
        }

        private void HandleSwitchFilterExpand()
        {
            IsFilterExpanded = !IsFilterExpanded;
        }

        private void SelectCommandExecute()
        {
            CanCloseDialog = true;
        }

        private bool SelectCommandCanExecute()
        {
            return _selectedMetaForm.IsNotNull();
        }

        /// <summary>
        /// Shows a progress view in a new dialog host and publishes the update-forms activity; the
        /// completed-actions map, keyed by that activity, reloads the repository and starts a load
        /// with no delay once the run finishes.
        /// </summary>
        private void AutomaticallyUpdate()
        {
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);

            IUpdateActivity activity = _activitiesSet.GetUpdateFormsActivity(UpdateMode.Update);

            // Updating meta form summaries after update performed
            var completedActions = new Dictionary<IActivity, Action>
            {
                { activity, () =>
                    {
                        _metaFormRepository.Reload();
                        LoadMetaFormSummariesAsync(false);
                    }
                }
            };

            ActivityRunReportingEventArg arg = new ActivityRunReportingEventArg("Обновление шаблонов форм",
                                                                                "Обновление завершено", 
                                                                                completedActions);
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(arg);
        }

        private void ClearFilterCommandExecute()
        {
            // The assignment chain sets FormNameFilter first, then OkudFilter to the same empty
            // string, so AcceptFilter runs twice.
            OkudFilter = FormNameFilter = string.Empty;
            SelectedMetaForm = null;
        }

        private bool ClearFilterCommandCanExecute()
        {
            return !OkudFilter.IsNullEmpty() || !FormNameFilter.IsNullEmpty();
        }

        private void OpenDirectoryCommandExecute()
        {
            // The same setting key is read again for each file in ManuallyUpdate; opening is
            // skipped when it is null or empty.
            var path = _settingsService.GetSetting<string>("fsgs:MetaFormTemplatesPath");
            if (!path.IsNullEmpty()) _externalHelper.Open(path);
        }

        /// <summary>
        /// Opens the update-choice dialog and hands its view model the two update paths as
        /// callbacks.
        /// </summary>
        private void UpdateFormsHandle()
        {
            var host = _hostFactory.CreateHost();
            UpdateDialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, ViewNames.UpdateFsgsTemplateView);
            // Single throws unless the region holds exactly one active view right after the
            // navigation request.
            var view = (IView<IUpdateFsgsTemplateViewModel>)_regionManager.Regions[host.RegionName].ActiveViews.Single();
            view.ViewModel.Initialize(ManuallyUpdate, AutomaticallyUpdate);
        }

        /// <summary>
        /// Lets the user pick several XML files and, when OK is chosen, copies them into the
        /// templates directory on a background task, then reloads the repository and the list.
        /// </summary>
        private void ManuallyUpdate()
        {
            var selectFormsDialog = new OpenFileDialog
            {
                InitialDirectory = @"c:\",
                Filter = @"Файлы XML (*.xml)|*.xml",
                FilterIndex = 2,
                RestoreDirectory = true,
                Multiselect = true
            };
            var result = selectFormsDialog.ShowDialog();

            if (result == DialogResult.OK)
                Task.Factory.StartNew(_errorsHandlerService.CreateAction(this, "AddForms", "Start Task",
                                                                         () =>
                                                                         {
                                                                             IsBusy = true;
                                                                             // The overwrite flag is true, so a chosen file
                                                                             // replaces any template of the same file name; if
                                                                             // one copy throws, later files are not copied and
                                                                             // the reload below is not reached.
                                                                             foreach (var filename in selectFormsDialog
                                                                                 .FileNames)
                                                                                 File.Copy(filename,
                                                                                           Path.Combine(_settingsService
                                                                                                       .GetSetting<string>("fsgs:MetaFormTemplatesPath"),
                                                                                                        Path.GetFileName(filename)), true);

                                                                             _metaFormRepository.Reload();
                                                                             LoadMetaFormSummariesAsync(false);
                                                                         }));
        }

        #endregion

        #region DataLoading

        /// <summary>
        /// Cancels any previous load token and starts a new background task; needWait is true only
        /// from the constructor.
        /// </summary>
        private void LoadMetaFormSummariesAsync(bool needWait)
        {
            IsBusy = true;
            // The token only stops a task that has not started yet; the action never checks it, so
            // a load already running still finishes and writes _allMetaForms, then sets IsBusy to
            // false.
            if (_tokenSource.IsNotNull() && !_tokenSource.IsCancellationRequested)
                _tokenSource.Cancel();

            Action action =
                () =>
                {
                    if (needWait) Thread.Sleep(500);
                    // Replaces the whole cached set; filters are applied to it afterwards, never
                    // to the repository query.
                    _allMetaForms = _metaFormRepository.GetMetaFormSummaries();
                    AcceptFilter();
                    IsBusy = false;
                };

            _tokenSource = new System.Threading.CancellationTokenSource();
            Task.Factory.StartNew(_errorsHandlerService.CreateAction(this, nameof(LoadMetaFormSummariesAsync),
                                                                     "Start Task", action), _tokenSource.Token);
        }

        #endregion

        #region Functioning

        /// <summary>
        /// Filters before grouping by the Okud and Idp pair. Unless old templates are shown, each
        /// group keeps only its entry with the latest DateStart, so a group whose newest version
        /// fails the text filter still shows its newest version that passes. OrderByDescending is
        /// stable, so with equal DateStart the first in repository order wins. For example, two
        /// summaries share Okud and Idp and both match; with the switch off only the one with the
        /// later DateStart is listed.
        /// </summary>
        private void AcceptFilter()
        {
            // _allMetaForms is empty until the first background load assigns it, so a filter setter
            // fired before that shows an empty list until the load filters again.
            var filteredMetaforms = _allMetaForms
                                   .Where(m => ContainsIsNullOrEmptyTrimmed(m.Okud, _okudFilter)
                                               && ContainsIsNullOrEmptyTrimmed(m.Name, _formNameFilter))
                                   .GroupBy(m => new { m.Okud, m.Idp })
                                   .SelectMany(g => IsShowOldTemplates
                                                        ? g.ToArray()
                                                        : new[] { g.OrderByDescending(m => m.DateStart).First() })
                                   .ToArray();
            // The result is already materialized with ToArray, so only the collection update runs
            // on the UI thread, where the bound ObservableCollection must be changed.
            _dispatcherService.ExecuteInUIThread(() =>
            {
                MetaForms.Clear();
                MetaForms.AddRange(filteredMetaforms);
            });
        }

        #endregion
    }
}
