/*
 * Backs a view listing messages that were not processed, filtered by one company, an optional
 * module type and a set of connections. Configure stores the filter and starts a background load
 * that publishes GetMessagesEvent and keeps the returned messages sorted newest first. Commands
 * let the user check or uncheck every message, reprocess the checked messages or a single one, and
 * open or save a message's MIME. Reprocessing shows a progress dialog through a host region and
 * hands the activities over by ActivityRunReportingEvent. The list is reloaded once
 * ProgressReportWorkEvent reports that work has ended.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Events.Args;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Resources;
using LANBEREL.Resources.Infrastructure;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace LANBEREL.Infrastructure.Module.Views
{
    public class NotProcessedMessagesViewModel : WithCommandsViewModel, INotProcessedMessagesViewModel
    {
        #region Fields

        private bool _isItemClicked;
        private bool _isAllSelected;
        protected int _itemsPerPage;
        /// <summary>
        /// Null means no module filter, and CanShowModule is true only then.
        /// </summary>
        private ModuleType? _moduleType;
        private ICompany _company;
        private IEnumerable<string> _connectionsIdentifiers;
        protected IRegionManager _regionManager;
        protected IEventAggregator _eventAggregator;
        protected IHostContentFactory _hostFactory;
        /// <summary>
        /// Replaced by a new sorted list after each load rather than filled in place; the commands
        /// and the select-all logic read it.
        /// </summary>
        protected List<IMessageInfo> _messages = new List<IMessageInfo>();
        protected bool _isBusy;
        /// <summary>
        /// Belongs to the most recent load; UpdateMessages cancels it before creating the next one.
        /// </summary>
        protected CancellationTokenSource _tokenSource;
        private IErrorsHandlerService _errorsHandlerService;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// The dialog requests exist from construction on and cannot be replaced from outside,
        /// since their setters are private; commands are registered last, after the dependencies
        /// they call are stored.
        /// </summary>
        public NotProcessedMessagesViewModel(IRegionManager regionManager,
            IEventAggregator eventAggregator,
            IHostContentFactory hostFactory,
            IErrorsHandlerService errorsHandlerService)
        {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _hostFactory = hostFactory;
            _errorsHandlerService = errorsHandlerService;
            DialogRequest = new CanCloseUserDialogRequestt();
            HiddenErrorListRequest = new CanCloseUserDialogRequestt();
            ConfirmDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            ConfigureCommands();
        }

        #endregion Constructors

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
                RaisePropertyChanged(() => ItemsPerPage);
            }
        }

        #region INavigationAware Members

        public bool KeepAlive
        {
            get { return false; }
        }

        /// <summary>
        /// Navigation away is never blocked or delayed: the callback is invoked at once with true.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// Returning true tells Prism this existing instance can take any navigation request to its
        /// view instead of a new one being created.
        /// </summary>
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

        #endregion INavigationAware Members

        #region INotProcessedMessagesViewModel Members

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
                RaisePropertyChanged(() => IsAllSelected);
            }
        }

        public List<IMessageInfo> Messages
        {
            get
            {                
                return _messages;
            }
        }

        public System.Collections.IEnumerable PageMessages
        {
            get;
            private set;
        }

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

        public bool IsItemClicked
        {
            get
            {
                return _isItemClicked;
            }
            // This setter raises no change notification; CloseDropDownList raises it itself when
            // it clears the flag.
            set
            {
                _isItemClicked = value;
            }
        }

        public bool CanShowModule
        {
            get
            {
                return !_moduleType.HasValue;
            }
        }

        public NavigationPathInfo NavigationPathInfo
        {
            get;
            private set;
        }

        /// <summary>
        /// Fields are set before UpdateMessages because the background load reads _company,
        /// _moduleType and _connectionsIdentifiers when it builds its GetMessagesEventArg. Calling
        /// again with a new filter cancels the previous token source and starts another load.
        /// </summary>
        public void Configure(ModuleType? moduleType, string path, ICompany company, IEnumerable<string> connectionsIdentifiers)
        {
            _moduleType = moduleType;
            _company = company;
            _connectionsIdentifiers = connectionsIdentifiers;
            NavigationPathInfo = new NavigationPathInfo(path);
            RaisePropertyChanged(() => CanShowModule);
            RaisePropertyChanged(() => NavigationPathInfo);
            UpdateMessages();
        }

        #endregion INotProcessedMessagesViewModel Members

        #endregion Properties        

        #region Methods


        /// <summary>
        /// Commands go into the base class's _commands dictionary under string keys; the check,
        /// reprocess-all and reprocess-one commands are wrapped in AutoCanExecuteCommandWrapper,
        /// while the two MIME commands are stored as plain DelegateCommand instances.
        /// </summary>
        private void ConfigureCommands()
        {
            _commands["CheckUncheckCommand"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(HandleCheckUncheckCommand, CanHandleCheckUncheckCommand));           
            _commands["ReprocessMessages"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand(HandleReprocessMessages, CanHandleReprocessMessages));
            _commands["ReprocessMessage"] = new AutoCanExecuteCommandWrapper(
               new DelegateCommand<IMessageInfo>(HandleReprocessMessage, CanHandleReprocessMessage));
            _commands["OpenMIME"] = 
                new DelegateCommand<IMessageInfo>(OpenMIME, CanOpenMime);
            _commands["SaveMIME"] = 
                new DelegateCommand<IMessageInfo>(SaveMIME, CanSaveMime);
        }

        private bool CanSaveMime(IMessageInfo messageInfo)
        {
            return messageInfo != null && messageInfo.CanSaveMime;
        }

        private void SaveMIME(IMessageInfo messageInfo)
        {
            // The item's drop-down is closed before the save runs, and any exception from the save
            // is shown in ErrorDialog by its message instead of propagating.
            CloseDropDownList();
            try
            {
                messageInfo.DoSaveMime();
            }
            catch (Exception error)
            {
                this.ErrorDialog.Raise(error.Message);
            }
        }

        private bool CanOpenMime(IMessageInfo messageInfo)
        {
            return messageInfo != null && messageInfo.CanOpenMime;
        }

        private void OpenMIME(IMessageInfo messageInfo)
        {
            // Same pattern as SaveMIME: close the drop-down first, then report a failure from the
            // open through ErrorDialog.
            CloseDropDownList();
            try
            {
                messageInfo.DoOpenMime();
            }
            catch (Exception error)
            {
                this.ErrorDialog.Raise(error.Message);
            }
        }
        
        /// <summary>
        /// Each evaluation also recomputes IsAllSelected as true when no message is unchecked, so
        /// three messages with one unchecked give false and an empty list gives true. The command
        /// itself is always enabled.
        /// </summary>
        private bool CanHandleCheckUncheckCommand()
        {
            IsAllSelected = !_messages.Any(m => !m.IsChecked);
            return true;
        }

        private void HandleCheckUncheckCommand()
        {
            // The flag is flipped and then copied to every message, so with all three checked
            // (IsAllSelected true) one run unchecks all three.
            IsAllSelected = !IsAllSelected;
            foreach (var message in Messages)
            {
                message.IsChecked = IsAllSelected;
            }
        }

        /// <summary>
        /// Enabled only while at least one loaded message is checked.
        /// </summary>
        private bool CanHandleReprocessMessages()
        {
            return Messages.Any(m => m.IsChecked);
        }

        private void HandleReprocessMessages()
        {
            // ToList takes a snapshot, so checkbox changes made after this point do not alter this
            // run.
            var messages = _messages.Where(m => m.IsChecked).ToList();
            if (messages.Any())
            {
                // IsBusy is set false only in the continuation of UpdateMessages, which runs after
                // progress ends.
                IsBusy = true;
                var activities = new Dictionary<IActivity, Action>();
                foreach (var m in messages)
                {
                    // Checked messages without a reprocess activity are skipped; each kept
                    // activity is paired with a callback that publishes TreesCountersRecalsEvent
                    // with a null payload.
                    if (m.ReprocessActivity.IsNotNull())
                    {
                        activities.Add(m.ReprocessActivity, () => 
                        {
                             _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
                        });
                    }
                }
                RunReprocessActivities(activities);
            }
        }

        private bool CanHandleReprocessMessage(IMessageInfo messageInfo)
        {
            // Enabled only for a non-null message that has a reprocess activity.
            return messageInfo != null && messageInfo.ReprocessActivity.IsNotNull();
        }

        private void HandleReprocessMessage(IMessageInfo messageInfo)
        {
            // Builds a one-entry dictionary with the same callback as the batch path, so single
            // and batch reprocessing share RunReprocessActivities.
            IsBusy = true;
            var activities = new Dictionary<IActivity, Action>();
            activities.Add(messageInfo.ReprocessActivity, () => 
            {
                 _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
            });
            RunReprocessActivities(activities);
        }

        private void RunActivities(IDictionary<IActivity, Action> activities, string title, string message)
        {
            // A new host is created for each run and passed to DialogRequest; its RegionName is
            // then navigated to the progress report view, and the activities with their title and
            // message go out on ActivityRunReportingEvent.
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg(
                title, message, activities));
            // A handler left from an earlier run is removed before a new one is added, and the
            // handler removes itself once progress work ends.
            var progressWork = _eventAggregator.GetEvent<ProgressReportWorkEvent>();
            progressWork.Unsubscribe(UpdateOnProgressEnd);
            progressWork.Subscribe(UpdateOnProgressEnd);
        }

        /// <summary>
        /// Reports with true mean work is still running and are ignored; the first false ends the
        /// subscription and fetches the list again after reprocessing.
        /// </summary>
        private void UpdateOnProgressEnd(bool isWork)
        {
            if (isWork)
                return;
            _eventAggregator.GetEvent<ProgressReportWorkEvent>().Unsubscribe(UpdateOnProgressEnd);
            UpdateMessages();
        }

        private void RunReprocessActivities(IDictionary<IActivity, Action> activities)
        {
            // Both reprocess commands use the same Text.HadlingErrors title and
            // Text.HadlingErrorsSuccess message.
            RunActivities(activities, Text.HadlingErrors, Text.HadlingErrorsSuccess);
        }

        private void CloseDropDownList()
        {
            // The backing field is written directly and the change raised here, since the
            // IsItemClicked setter raises nothing.
            _isItemClicked = false;
            RaisePropertyChanged(() => IsItemClicked);
        }

        private void UpdateMessages()
        {
            // Cancelling the previous source only stops its task if that task has not started yet;
            // such a task ends canceled and its continuation skips the update.
            if (_tokenSource != null)
            {
                _tokenSource.Cancel();
            }
            _tokenSource = new CancellationTokenSource();

            // The fetch runs on a thread-pool task, wrapped by
            // _errorsHandlerService.CreateFunction with this instance and the two label strings.
            Task task = Task.Factory.StartNew<List<IMessageInfo>>(
                _errorsHandlerService.CreateFunction<NotProcessedMessagesViewModel, List<IMessageInfo>>(this, "GetMessages", "Statr Task",
                    () =>
                    {
                        IsBusy = true;
                        var arg = new GetMessagesEventArg(_company, ShowStateMessagesEnum.ShowNotProcessed,
                            _moduleType, _connectionsIdentifiers);
                        // The result is read from arg.Messages right after Publish returns, so it
                        // holds whatever the GetMessagesEvent subscribers left there.
                        _eventAggregator.GetEvent<GetMessagesEvent>().Publish(arg);
                        return arg.Messages;
                    }), _tokenSource.Token).ContinueWith(t =>
                        {
                            if (!t.IsCanceled)
                            {                                
                                // Sorted newest first by Date, so messages from days 1, 3 and 2
                                // end up as 3, 2, 1; because the list instance is replaced,
                                // raising Messages changed makes bindings read the new one.
                                _messages = t.Result.OrderByDescending(m => m.Date).ToList();
                                RaisePropertyChanged(() => Messages);
                                IsBusy = false;
                            }
                        });
        }

        #endregion Methods
    }
}
