using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Events.Args;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Infrastructure.Module.Views
{
	/// <summary>
	/// Lists messages in the hidden state for one company and optional module, and lets the user
	/// reprocess, open or save them. Reprocessing runs in a progress dialog, and the list reloads
	/// when that work ends.
	/// </summary>
	public class HiddenErrorListViewModel : BaseViewModel, IHiddenErrorListViewModel
	{
		/// <summary>
		/// Is item clicked?
		/// </summary>
		private bool _isItemClicked;

		/// <summary>
		/// Is all items selected?
		/// </summary>
		private bool _isAllSelected;

		/// <summary>
		/// Items per page
		/// </summary>
		protected int _itemsPerPage;

		/// <summary>
		/// Region manager
		/// </summary>
		protected IRegionManager _regionManager;

		/// <summary>
		/// Event aggregator
		/// </summary>
		protected IEventAggregator _eventAggregator;

		/// <summary>
		/// State of application
		/// </summary>
		protected IApplicationState _appState;

		/// <summary>
		/// Host factory
		/// </summary>
		protected IHostContentFactory _hostFactory;


		/// <summary>
		/// Messages
		/// </summary>
		protected List<IMessageInfo> _messages;

		/// <summary>
		/// Is process running
		/// </summary>
		protected bool _isBusy;

		/// <summary>
		/// Token source
		/// </summary>
		protected CancellationTokenSource _tokenSource;

		/// <summary>
		/// Errors handler service
		/// </summary>
		private readonly IErrorsHandlerService _errorsHandlerService;

		/// <summary>
		/// Can close dialog
		/// </summary>
		private bool _canClose;

		/// <summary>
		/// Commands
		/// </summary>
		private ICommandCollection _commands;

		/// <summary>
		/// Company
		/// </summary>
		private ICompany _company;

		/// <summary>
		/// Module
		/// </summary>
		private ModuleType? _module;

		/// <summary>
		/// Connections identifiers
		/// </summary>
		private readonly IEnumerable<string> _connectionsIdentifiers;

		/// <summary>
		/// Hidden error list view model constructor
		/// </summary>
		public HiddenErrorListViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, IApplicationState appState, IHostContentFactory hostFactory, IErrorsHandlerService errorsHandlerService,
			ICompany company, ModuleType? module, IEnumerable<string> connectionsIdentifiers)
		{
			// A null company means the current selected company is read from the application state
			// each time the list loads.
			_company = company;
			_regionManager = regionManager;
			_eventAggregator = eventAggregator;
			_appState = appState;
			_hostFactory = hostFactory;
			_errorsHandlerService = errorsHandlerService;
			_module = module;
			_commands = new CommandCollection();
			_connectionsIdentifiers = connectionsIdentifiers;

			DialogRequest = new CanCloseUserDialogRequestt();
			ConfirmDialog = new UserDialogRequest();
			ErrorDialog = new UserDialogRequest();
			_messages = new List<IMessageInfo>();

			// Commands are registered before loading starts, so the bound view finds every key
			// already present.
			ConfigureCommands();
			GetMessages();
		}

		/// <summary>
		/// Items per page
		/// </summary>
		public int ItemsPerPage
		{
			get { return _itemsPerPage; }
			set
			{
				_itemsPerPage = value;
				this.RaisePropertyChanged(() => ItemsPerPage);
			}
		}

		/// <summary>
		/// Dialog request
		/// </summary>
		public CanCloseUserDialogRequestt DialogRequest { get; private set; }

		/// <summary>
		/// Confirm dialog request
		/// </summary>
		public UserDialogRequest ConfirmDialog { get; private set; }

		/// <summary>
		/// Error dialog request
		/// </summary>
		public UserDialogRequest ErrorDialog { get; private set; }

		/// <summary>
		/// All selected attr
		/// </summary>
		public bool IsAllSelected
		{
			get { return _isAllSelected; }
			set
			{
				_isAllSelected = value;
				this.RaisePropertyChanged(() => IsAllSelected);
			}
		}

		/// <summary>
		/// Messages
		/// </summary>
		public List<IMessageInfo> Messages { get { return _messages; } }

		/// <summary>
		/// Messages on page
		/// </summary>
		public System.Collections.IEnumerable PageMessages { get; set; }

		/// <summary>
		/// Is busy indication
		/// </summary>
		public bool IsBusy
		{
			get { return _isBusy; }
			private set
			{
				_isBusy = value;

				RaisePropertyChanged(() => IsBusy);
			}
		}

		/// <summary>
		/// Is popup list item clicked
		/// </summary>
		public bool IsItemClicked
		{
			get { return _isItemClicked; }
			set { _isItemClicked = value; }
		}


		/// <summary>
		/// Can close implementation
		/// </summary>
		public bool CanCloseDialog
		{
			get { return _canClose; }
			private set
			{
				_canClose = value;

				RaisePropertyChanged(() => CanCloseDialog);
			}
		}

		/// <summary>
		/// Commands
		/// </summary>
		public ICommandCollection Commands
		{
			get { return _commands; }
			set
			{
				_commands = value;

				RaisePropertyChanged(() => Commands);
			}
		}

		/// <summary>
		/// Command configuration
		/// </summary>
		private void ConfigureCommands()
		{
			// This can-execute also updates IsAllSelected. Each time command state is requeried,
			// the header checkbox is brought back in line with the items.
			_commands["CheckUncheckCommand"] =
				new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleCheckUncheckCommand, CanHandleCheckUncheckCommand));

			_commands["ReprocessMessages"] =
				new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleReprocessMessages, CanHandleReprocessMessages));

			_commands["ReprocessMessage"] =
				new AutoCanExecuteCommandWrapper(new DelegateCommand<IMessageInfo>(HandleReprocessMessage, CanHandleReprocessMessage));

			// These four take the clicked item as parameter and read its flags; a null parameter
			// gives false in can-execute.
			_commands["OpenMIME"] =
				new DelegateCommand<IMessageInfo>(OpenMIME, CanOpenMime);
			
			_commands["OpenZip"] =
				new DelegateCommand<IMessageInfo>(OpenZip, CanOpenZip);

			_commands["SaveZip"] =
				new DelegateCommand<IMessageInfo>(SaveZip, CanSaveZip);

			_commands["SaveMIME"] =
				new DelegateCommand<IMessageInfo>(SaveMIME, CanSaveMime);

			_commands["Close"] =
				new AutoCanExecuteCommandWrapper(new DelegateCommand(() => CanCloseDialog = true));
		}

		/// <summary>
		/// Can save mime
		/// </summary>
		/// <param name="messageInfo"></param>
		/// <returns></returns>
		private bool CanSaveMime(IMessageInfo messageInfo)
		{
			return messageInfo != null && messageInfo.CanSaveMime;
		}

		/// <summary>
		/// Save mime
		/// </summary>
		/// <param name="messageInfo"></param>
		private void SaveMIME(IMessageInfo messageInfo)
		{
			// The popup menu is closed before the action runs, so it does not stay open behind an
			// error dialog.
			CloseDropDownList();
			try
			{
				messageInfo.DoSaveMime();
			}
			catch (Exception ex)
			{
				ErrorDialog.Raise(ex.Message);
			}
		}

		/// <summary>
		///  Can save zip
		/// </summary>
		/// <param name="messageInfo"></param>
		/// <returns></returns>
		private bool CanSaveZip(IMessageInfo messageInfo)
		{
			return messageInfo != null && messageInfo.CanSaveZip;
		}

		/// <summary>
		/// Save zip
		/// </summary>
		/// <param name="messageInfo"></param>
		private void SaveZip(IMessageInfo messageInfo)
		{
			CloseDropDownList();
			try
			{
				messageInfo.DoSaveZip();
			}
			catch (Exception ex)
			{
				ErrorDialog.Raise(ex.Message);
			}
		}

		/// <summary>
		/// Can open mime message info
		/// </summary>
		/// <param name="messageInfo"></param>
		/// <returns></returns>
		private bool CanOpenMime(IMessageInfo messageInfo)
		{
			return messageInfo != null && messageInfo.CanOpenMime;
		}

		/// <summary>
		/// Open mime message info
		/// </summary>
		/// <param name="messageInfo"></param>
		private void OpenMIME(IMessageInfo messageInfo)
		{
			CloseDropDownList();
			try
			{
				messageInfo.DoOpenMime();
			}
			catch (Exception ex)
			{
				ErrorDialog.Raise(ex.Message);
			}
		}

		/// <summary>
		/// Can open zip
		/// </summary>
		/// <param name="messageInfo"></param>
		/// <returns></returns>
		private bool CanOpenZip(IMessageInfo messageInfo)
		{
			return messageInfo != null && messageInfo.CanOpenZip;
		}

		/// <summary>
		/// Open zip
		/// </summary>
		/// <param name="messageInfo"></param>
		private void OpenZip(IMessageInfo messageInfo)
		{
			CloseDropDownList();
			try
			{
				messageInfo.DoOpenZip();
			}
			catch (Exception ex)
			{
				ErrorDialog.Raise(ex.Message);
			}
		}

		/// <summary>
		/// Can handle check uncheck command
		/// </summary>
		/// <returns></returns>
		private bool CanHandleCheckUncheckCommand()
		{
			// With an empty list nothing is unchecked, so IsAllSelected becomes true.
			IsAllSelected = !_messages.Any(m => !m.IsChecked);

			return true;
		}

		/// <summary>
		/// Handle check uncheck command
		/// </summary>
		private void HandleCheckUncheckCommand()
		{
			// The flag is flipped first and then copied to every item. For example, 2 of 3 items
			// checked gives IsAllSelected false, and a click checks all 3.
			IsAllSelected = !IsAllSelected;
			foreach (var m in Messages)
			{
				m.IsChecked = IsAllSelected;
			}
		}

		/// <summary>
		/// Can handle reprocess messages
		/// </summary>
		/// <returns></returns>
		private bool CanHandleReprocessMessages()
		{
			return Messages.Any(m => m.IsChecked);
		}

		/// <summary>
		/// Handle reprocess messages
		/// </summary>
		private void HandleReprocessMessages()
		{
			List<IMessageInfo> checkedMessages = _messages.Where(m => m.IsChecked).ToList();
			// Items without a reprocess activity are skipped. If none of the checked items has
			// one, the dialog still opens with an empty dictionary and IsBusy is left true until
			// the reload.
			if (checkedMessages.Any())
			{
				IsBusy = true;
				var activities = new Dictionary<IActivity, Action>();
				foreach (var message in checkedMessages)
				{
					if (message.ReprocessActivity.IsNotNull())
					{
						// Each activity maps to a callback that publishes a null payload to have
						// the tree counters recalculated.
						activities.Add(message.ReprocessActivity, () => _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null));
					}
				}

				RunReprocessActivities(activities);
			}
		}

		/// <summary>
		/// Can handle reprocess message
		/// </summary>
		/// <param name="messageInfo"></param>
		/// <returns></returns>
		private bool CanHandleReprocessMessage(IMessageInfo messageInfo)
		{
			return messageInfo != null && messageInfo.ReprocessActivity.IsNotNull();
		}

		/// <summary>
		/// Handle reprocess message
		/// </summary>
		/// <param name="messageInfo"></param>
		private void HandleReprocessMessage(IMessageInfo messageInfo)
		{
			IsBusy = true;
			var activities = new Dictionary<IActivity, Action>();

			// Dictionary.Add throws ArgumentNullException if ReprocessActivity is null. The
			// can-execute check is meant to stop that case from reaching here.
			activities.Add(messageInfo.ReprocessActivity, () => _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null));

			RunReprocessActivities(activities);
		}

		/// <summary>
		/// Run activities
		/// </summary>
		/// <param name="activities"></param>
		/// <param name="title"></param>
		/// <param name="message"></param>
		private void RunActivities(IDictionary<IActivity, Action> activities, string title, string message)
		{
			var content = _hostFactory.CreateHost();
			// The host dialog is raised first, so its region exists before navigation puts the
			// progress view into it.
			DialogRequest.Raise(content);

			_regionManager.RequestNavigate(content.RegionName, CommonViewNames.ProgressReportView);
			_eventAggregator.GetEvent<ActivityRunReportingEvent>()
				.Publish(new ActivityRunReportingEventArg(title, message, activities));
			// A handler left from an earlier run is removed before a new one is added, and the
			// handler removes itself once progress work ends.
			var progressWork = _eventAggregator.GetEvent<ProgressReportWorkEvent>();
			progressWork.Unsubscribe(GetMessagesOnProgressEnd);
			progressWork.Subscribe(GetMessagesOnProgressEnd);
		}

		/// <summary>
		/// Reloads the list when the current run's progress work ends
		/// </summary>
		private void GetMessagesOnProgressEnd(bool isWork)
		{
			if (isWork)
				return;
			_eventAggregator.GetEvent<ProgressReportWorkEvent>().Unsubscribe(GetMessagesOnProgressEnd);
			GetMessages();
		}

		/// <summary>
		/// Run reprocess activities
		/// </summary>
		/// <param name="activities"></param>
		private void RunReprocessActivities(IDictionary<IActivity, Action> activities)
		{
			RunActivities(activities, Resources.Infrastructure.Text.HadlingErrors,
				Resources.Infrastructure.Text.HadlingErrorsSuccess);
		}

		/// <summary>
		/// Close drop down list
		/// </summary>
		private void CloseDropDownList()
		{
			_isItemClicked = false;
			this.RaisePropertyChanged(() => IsItemClicked);
		}

		/// <summary>
		/// Get messages
		/// </summary>
		private void GetMessages()
		{
			IsBusy = true;

			// An earlier load is cancelled so its result cannot overwrite the newer list.
			if (_tokenSource != null)
				_tokenSource.Cancel();

			_tokenSource = new CancellationTokenSource();

			// The token only stops the task if it has not started yet. A load already running
			// still completes, and the continuation then sees it as not cancelled.
			var getTask = Task.Factory
				.StartNew(_errorsHandlerService.CreateFunction<HiddenErrorListViewModel, GetMessagesEventArg>(this, "GetMessages",
					"Start Task",
					() =>
					{
						// Listeners of GetMessagesEvent fill Messages on the argument while the
						// publish call is running. The argument is then returned as the task
						// result.
						var messagesGettedEventArg = new GetMessagesEventArg(_company == null ? _appState.CurrentSelectedCompany : _company, ShowStateMessagesEnum.ShowHidden, _module, _connectionsIdentifiers);
						_eventAggregator.GetEvent<GetMessagesEvent>().Publish(messagesGettedEventArg);
						return messagesGettedEventArg;
					}), _tokenSource.Token)
				.ContinueWith(t =>
				{
					// If the task was cancelled, IsBusy stays as set by the newer load. If the
					// task faulted, reading Result rethrows inside the continuation.
					if (!t.IsCanceled)
					{
						// Newest first. The list is replaced with a new instance rather than
						// changed in place, and PageMessages is not updated here.
						_messages = t.Result.Messages.OrderByDescending(m => m.Date).ToList();

						this.RaisePropertyChanged(() => Messages);

						IsBusy = false;
					}
				});
		}
	}
}
