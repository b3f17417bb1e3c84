/*
 * Loads and acts on the error messages for one scope (module type, company and connection
 * identifiers). Configure stores that scope and calls UpdateMessages. UpdateMessages publishes a
 * GetMessagesEvent on a background task and replaces the message list with the result, newest
 * first. Commands work on a single message or on the checked ones. Hiding calls each message's own
 * hide action and reloads at once. Reprocessing hands the messages' activities to a progress
 * dialog and reloads only when the progress event reports that work has stopped. Dialogs are
 * raised through request objects created once in the constructor.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Events.Args;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using LANBEREL.Infrastructure.Interface.Enums;

namespace LANBEREL.Infrastructure.Module.Views
{
    public class ErrorMessagesViewModel : WithCommandsViewModel, IErrorMessagesViewModel
    {
        #region Private fields
        private bool _isItemClicked;
        private bool _isAllSelected;
        protected int _itemsPerPage;
        /// <summary>
        /// Null means no module filter; CanShowModule is true only in that case, and the null is
        /// passed on unchanged to the message query and the hidden-list view.
        /// </summary>
        private ModuleType? _moduleType;
        private ICompany _company;
        private IEnumerable<string> _connectionsIdentifiers;
        protected readonly IRegionManager _regionManager;
        protected readonly IEventAggregator _eventAggregator;
        protected readonly IHostContentFactory _hostFactory;
        protected List<IMessageInfo> _messages;
        protected bool _isBusy;
        /// <summary>
        /// Replaced on every UpdateMessages call. Cancelling the previous source only stops a load
        /// that has not started yet. The continuation then skips the result of a task that ended
        /// cancelled.
        /// </summary>
        protected CancellationTokenSource _tokenSource;
        private readonly IErrorsHandlerService _errorsHandlerService;
        private readonly IHiddenErrorListViewFactory _errorListViewFactory;
        #endregion

        public ErrorMessagesViewModel(IRegionManager regionManager,
            IEventAggregator eventAggregator,
            IHostContentFactory hostFactory,
            IErrorsHandlerService errorsHandlerService,
            IHiddenErrorListViewFactory errorListViewFactory)
        {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _hostFactory = hostFactory;
            _errorsHandlerService = errorsHandlerService;
            _errorListViewFactory = errorListViewFactory;

            DialogRequest = new CanCloseUserDialogRequestt();
            HiddenErrorListRequest = new CanCloseUserDialogRequestt();
            ConfirmDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();

            _messages = new List<IMessageInfo>();

            // Fills the base class's _commands dictionary, keyed by the names the view binds to.
            ConfigureCommands();
        }

        #region Properties

        public int ItemsPerPage
        {
            get
            {
                return _itemsPerPage;
            }
            set
            {
                _itemsPerPage = value;
                this.RaisePropertyChanged(() => this.ItemsPerPage);
            }
        }

        /// <summary>
        /// With Prism's region lifetime, false lets the region remove this view once it is
        /// deactivated instead of keeping it alive.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        #region IRegionLifetimeNavigationAware

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Navigation away from this view is never blocked.
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this instance for any navigation request to the
            // view.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        #endregion IRegionLifetimeNavigationAware

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        public CanCloseUserDialogRequestt HiddenErrorListRequest { get; private set; }
        public UserDialogRequest ConfirmDialog { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }
        public bool IsAllSelected
        {
            get
            {
                return _isAllSelected;
            }
            set
            {
                _isAllSelected = value;
                this.RaisePropertyChanged(() => this.IsAllSelected);
            }
        }

        #region IErrorMessagesViewModel Members
        /// <summary>
        /// UpdateMessages assigns a new list instead of changing this one, so bindings see new data
        /// only through the PropertyChanged it raises.
        /// </summary>
        public List<IMessageInfo> Messages
        {
            get { return _messages; }
        }

        public IEnumerable PageMessages { get; private set; }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                _isBusy = value;
                this.RaisePropertyChanged(() => this.IsBusy);
            }
        }

        public bool IsItemClicked
        {
            get { return _isItemClicked; }
            // The setter raises no change notification; CloseDropDownList sets the field and
            // raises it explicitly.
            set { _isItemClicked = value; }
        }

        public bool CanShowModule
        {
            get { return !_moduleType.HasValue; }
        }

        public NavigationPathInfo NavigationPathInfo { get; private set; }

        public void Configure(ModuleType? moduleType, string path, ICompany company, IEnumerable<string> connectionsIdentifiers)
        {
            _moduleType = moduleType;
            _company = company;
            _connectionsIdentifiers = connectionsIdentifiers;
            // The scope fields must be set before UpdateMessages runs, because its background task
            // reads them when it builds the query.
            NavigationPathInfo = new NavigationPathInfo(path);

            this.RaisePropertyChanged(() => this.CanShowModule);
            this.RaisePropertyChanged(() => this.NavigationPathInfo);
            this.UpdateMessages();
        }
        #endregion
        #endregion

        #region Commands

        /// <summary>
        /// The per-message commands take the IMessageInfo as command parameter, and each of their
        /// CanExecute checks rejects null before asking the message itself.
        /// </summary>
        private void ConfigureCommands()
        {
            _commands["CheckUncheckCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleCheckUncheckCommand, CanHandleCheckUncheckCommand));
            _commands["ReprocessMessages"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleReprocessMessages, CanHandleReprocessMessages));
            _commands["ReprocessMessage"] = new AutoCanExecuteCommandWrapper(new DelegateCommand<IMessageInfo>(HandleReprocessMessage, CanHandleReprocessMessage));
            _commands["HideMessage"] = new DelegateCommand<IMessageInfo>(HideHandler, CanHideMessage);
            _commands["HideSelectedMessages"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HideSelectedHandler, CanHideHandlerCommand));
            _commands["OpenMIME"] = new DelegateCommand<IMessageInfo>(OpenMIME, CanOpenMime);
            _commands["OpenZip"] = new DelegateCommand<IMessageInfo>(OpenZip, CanOpenZip);
            _commands["SaveZip"] = new DelegateCommand<IMessageInfo>(SaveZip, CanSaveZip);
            _commands["SaveMIME"] = new DelegateCommand<IMessageInfo>(SaveMIME, CanSaveMime);
            _commands["ShowHideMessages"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(ShowHideMessages));
        }


        private bool CanSaveMime(IMessageInfo messageInfo)
        {
            return messageInfo != null && messageInfo.CanSaveMime;
        }

        /// <summary>
        /// The same pattern is used by the other open and save handlers: close the drop-down first,
        /// then run the message's own action, and show any exception's text in ErrorDialog instead
        /// of letting it escape the command.
        /// </summary>
        private void SaveMIME(IMessageInfo messageInfo)
        {
            CloseDropDownList();
            try
            {
                messageInfo.DoSaveMime();
            }
            catch (Exception ex)
            {
                this.ErrorDialog.Raise(ex.Message);
            }
        }

        private bool CanSaveZip(IMessageInfo messageInfo)
        {
            return messageInfo != null && messageInfo.CanSaveZip;
        }

        private void SaveZip(IMessageInfo messageInfo)
        {
            CloseDropDownList();
            try
            {
                messageInfo.DoSaveZip();
            }
            catch (Exception ex)
            {
                this.ErrorDialog.Raise(ex.Message);
            }
        }

        private bool CanOpenMime(IMessageInfo messageInfo)
        {
            return messageInfo != null && messageInfo.CanOpenMime;
        }

        private void OpenMIME(IMessageInfo messageInfo)
        {
            CloseDropDownList();
            try
            {
                messageInfo.DoOpenMime();
            }
            catch (Exception ex)
            {
                this.ErrorDialog.Raise(ex.Message);
            }
        }

        private bool CanOpenZip(IMessageInfo messageInfo)
        {
            return messageInfo != null && messageInfo.CanOpenZip;
        }

        private void OpenZip(IMessageInfo messageInfo)
        {
            CloseDropDownList();
            try
            {
                messageInfo.DoOpenZip();
            }
            catch (Exception ex)
            {
                this.ErrorDialog.Raise(ex.Message);
            }
        }

        private bool CanHideHandlerCommand()
        {
            // False on an empty list, so the command is disabled until at least one message is
            // checked.
            return Messages.Any(m => m.IsChecked);
        }

        private void HideSelectedHandler()
        {
            // ToList takes the checked messages once, before any hide action runs and before
            // UpdateMessages replaces _messages.
            var messagesForDelete = _messages.Where(m => m.IsChecked).ToList();
            if (messagesForDelete.Count > 0)
            {

                foreach (var message in messagesForDelete)
                {
                    message.DoHide();
                }

                this.UpdateMessages();
            }

            // Published even when nothing was checked and nothing was hidden.
            _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
        }

        private bool CanHideMessage(IMessageInfo messageInfo)
        {
            return messageInfo != null && messageInfo.CanHide;
        }

        private void HideHandler(IMessageInfo messageInfo)
        {
            // No null check here; the command relies on CanHideMessage having already rejected a
            // null parameter.
            messageInfo.DoHide();

            this.UpdateMessages();
            _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
        }


        private bool CanHandleCheckUncheckCommand()
        {
            // Recomputes IsAllSelected every time the command's state is queried, and always
            // returns true. The value is true when every message is checked, and also when the
            // list is empty, because Any on an empty list is false.
            IsAllSelected = !Messages.Any(m => !m.IsChecked);
            return true;
        }

        private void HandleCheckUncheckCommand()
        {
            // Toggles first, then copies the new value to every message. Example: with 2 of 3
            // messages checked, IsAllSelected is false, so one click sets it to true and checks
            // all three.
            IsAllSelected = !IsAllSelected;
            foreach (var message in this.Messages)
            {
                message.IsChecked = IsAllSelected;
            }
        }

        private bool CanHandleReprocessMessages()
        {
            return Messages.Any(m => m.IsChecked);
        }

        private void HandleReprocessMessages()
        {
            var messages = _messages.Where(m => m.IsChecked).ToList();
            if (messages.Any())
            {
                // Set here and cleared only by the continuation in UpdateMessages, which runs
                // after the progress event reports that work has stopped.
                IsBusy = true;

                Dictionary<IActivity, Action> activities = new Dictionary<IActivity, Action>();
                foreach (var message in messages)
                {
                    // Messages without an activity are skipped, so the dictionary can be empty and
                    // RunActivities still runs. Dictionary.Add throws if two checked messages
                    // return the same activity instance.
                    if (message.ReprocessActivity.IsNotNull())
                        activities.Add(message.ReprocessActivity, () => _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null));
                }

                this.RunReprocessActivities(activities);
            }
        }

        private bool CanHandleReprocessMessage(IMessageInfo messageInfo)
        {
            return messageInfo != null && messageInfo.ReprocessActivity.IsNotNull();
        }

        /// <summary>
        /// Relies on CanHandleReprocessMessage having checked that the parameter and its
        /// ReprocessActivity are not null.
        /// </summary>
        private void HandleReprocessMessage(IMessageInfo messageInfo)
        {
            IsBusy = true;

            Dictionary<IActivity, Action> activities = new Dictionary<IActivity, Action>();
            activities.Add(messageInfo.ReprocessActivity, () => _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null));

            this.RunReprocessActivities(activities);
        }

        private void RunActivities(IDictionary<IActivity, Action> activities, string title, string message)
        {
            // In order: create a host, raise DialogRequest with it, navigate the host's region to
            // the progress view, and then publish the activities with their title and message for
            // the progress run.
            BaseCanCloseContent hostItem = _hostFactory.CreateHost();
            this.DialogRequest.Raise(hostItem);

            _regionManager.RequestNavigate(hostItem.RegionName, CommonViewNames.ProgressReportView);

            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg(title, message, activities));
            // The list is refreshed only when the progress event reports that work has stopped. It
            // is not refreshed while the activities are still running. A handler left from an
            // earlier run is removed first, and the handler removes itself once work has stopped.
            var progressWork = _eventAggregator.GetEvent<ProgressReportWorkEvent>();
            progressWork.Unsubscribe(UpdateOnProgressEnd);
            progressWork.Subscribe(UpdateOnProgressEnd);
        }

        private void UpdateOnProgressEnd(bool isWork)
        {
            // Reports of ongoing work are ignored; only the first report that work has stopped
            // triggers the reload.
            if (isWork)
                return;
            _eventAggregator.GetEvent<ProgressReportWorkEvent>().Unsubscribe(UpdateOnProgressEnd);
            this.UpdateMessages();
        }

        private void RunReprocessActivities(IDictionary<IActivity, Action> activities)
        {
            // Title and completion text come from the resource class Text.
            this.RunActivities(activities, Text.HadlingErrors, Text.HadlingErrorsSuccess);
        }

        public void ShowHideMessages()
        {
            // Opens the hidden-error list in its own dialog for the same scope this view model was
            // configured with.
            BaseCanCloseContent hostItem = _hostFactory.CreateHost();
            this.HiddenErrorListRequest.Raise(hostItem);

            var view = _errorListViewFactory.CreateErrorListView(_moduleType, _company, _connectionsIdentifiers);
            _regionManager.AddToRegion(hostItem.RegionName, view);
            // Published right after the view is added to the region, not when the dialog closes.
            _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
        }

        #endregion

        #region Handlers
        private void CloseDropDownList()
        {
            _isItemClicked = false;
            this.RaisePropertyChanged(() => this.IsItemClicked);
        }
        #endregion

        #region Utilitarian methods
        /// <summary>
        /// Метод переинициализации коллекции Messages для обновления вью.
        /// </summary>
        private void UpdateMessages()
        {
            // При нескольких вызовах удаляем предыдущую задачу
            if (_tokenSource != null)
                _tokenSource.Cancel();
            // A fresh source for each call, so the next call cancels only the load it replaces.
            _tokenSource = new CancellationTokenSource();

            // Inside the task: set IsBusy and publish GetMessagesEvent for error messages in the
            // stored scope. The result is read from the argument's Messages right after Publish
            // returns. The delegate is wrapped by the errors-handler service before it is started.
            Task.Factory.StartNew(_errorsHandlerService.CreateFunction(this, @"GetMessages", "Statr Task", () =>
            {
                IsBusy = true;
                var eventArg = new GetMessagesEventArg(_company, ShowStateMessagesEnum.ShowError, _moduleType, _connectionsIdentifiers);
                _eventAggregator.GetEvent<GetMessagesEvent>().Publish(eventArg);
                return eventArg.Messages;
            }), _tokenSource.Token).ContinueWith(t =>
            {
                // A cancelled load leaves the current list and IsBusy untouched. Otherwise the
                // list is sorted by Date descending, so the newest message comes first, and then
                // bindings are notified.
                if (!t.IsCanceled)
                {
                    _messages = t.Result.OrderByDescending(m => m.Date).ToList();
                    this.RaisePropertyChanged(() => this.Messages);
                    IsBusy = false;
                }
            });
        }
        #endregion
    }
}
