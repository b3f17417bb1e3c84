/*
 * Edits the contractor-check server host and port, read from and written to the application
 * settings store under the "inf:ContractorsServerHost" and "inf:ContractorsServerPort" keys. The
 * constructor loads both values and hands each one to the base WatchForChanges, together with an
 * action that saves it under the same key. Prism navigation callbacks attach and detach
 * event-aggregator handlers. Through those handlers, a module-wide settings screen can learn
 * whether there are pending edits, save them or discard them.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Services.LogicLayer.EGRUL;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System;
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Services.Module.Views
{
	/// <summary>
	/// Модель представления для представления настроек проверки контрагентов
	/// </summary>
	public class ContractorsCheckSettingsViewModel : BaseSettingsViewModel, IContractorsCheckSettingsViewModel
	{
		private IApplicationSettingsService _settingsService;
		private IEventAggregator _eventAggregator;
		/// <summary>
		/// Guards the two subscriptions made in OnNavigatedTo so they happen only once;
		/// HandleNavigationEvent clears it so the next navigation subscribes again.
		/// </summary>
		private bool _isSubscribed;

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="settingsService">Реализация сервиса настроек-хранилища</param>
		/// <param name="eventAggregator">Реализация механизма событий</param>
		public ContractorsCheckSettingsViewModel(IApplicationSettingsService settingsService, IEventAggregator eventAggregator )
		{
			_eventAggregator = eventAggregator;
			_settingsService = settingsService;
			ConfirmDialog = new UserDialogRequest();
			SetupViewModel();
		}

		#region IContractorsCheckSettingsViewModel members
		public UserDialogRequest ConfirmDialog { get; private set; }

		public bool KeepAlive
		{
			// Returning false tells Prism to remove this view from the region once it is
			// deactivated.
			get { return false; }
		}

		public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
		{
			var saveCommand = base.SaveChangedSettings;

			// When the save command can execute, the user is asked before leaving.
			if (saveCommand.CanExecute(null))
			{
				// Cancel leaves without saving, Close does nothing and so never calls the
				// callback, and OK saves first and then allows the navigation.
				var cancelCommandInfo = CommandInfo.GetInfo("utility:CancelCommand", () => continuationCallback.Invoke(true));
				var closekCommandInfo = CommandInfo.GetInfo("utility:CloseCommand", () => { });
				var ooKCommandInfo = CommandInfo.GetInfo("utility:OKCommand", () =>
				{
					saveCommand.Execute(null);
					continuationCallback.Invoke(true);
				});
				ConfirmDialog.Raise(cancelCommandInfo, closekCommandInfo, ooKCommandInfo);
			}
			else
				continuationCallback.Invoke(true);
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
			if (!_isSubscribed)
			{
				_eventAggregator.GetEvent<IsModuleSettingsChangedEvent>().Subscribe(HandleChangedSettings);
				_eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Subscribe(DiscardChangesHandler);
				_isSubscribed = true;
			}
			// Unlike the two subscriptions above, this one sits outside the guard and is made on
			// every navigation to the view.
			_eventAggregator.GetEvent<IsNavigatedFromModulesSettingsEvent>().Subscribe(HandleNavigationEvent);
		}
		#endregion

		#region CheckContractorsService Props
	    private string _serverPort;
        public string ServerPort
        {
            // A null port is read as an empty string, while ServerHost returns null unchanged.
            get { return _serverPort ?? String.Empty; }
            set
            {
                _serverPort = value;
                RaisePropertyChanged(() => ServerPort);
            }
        }

	    private string _serverHost;
	    public string ServerHost
		{
			get { return _serverHost; }
			set
			{
				_serverHost = value;
				RaisePropertyChanged(() => ServerHost);
			}
		}

		private void SetupViewModel()
		{
			ServerHost = _settingsService.GetSetting<string>("inf:ContractorsServerHost");
		    ServerPort = _settingsService.GetSetting<string>("inf:ContractorsServerPort");
			WatchForChanges(() => ServerHost, value => _settingsService.SaveSetting("inf:ContractorsServerHost", value));
            WatchForChanges(() => ServerPort, value => _settingsService.SaveSetting("inf:ContractorsServerPort", value));

			_isSubscribed = false;
		}
		#endregion

		#region EventAggregator Handlers
		/// <summary>
		/// Reports pending edits to the publisher and adds a deferred save, but only when the save
		/// command can execute.
		/// </summary>
		private void HandleChangedSettings(IsModuleSettingsChangedEventArg arg)
		{
			if (SaveChangedSettings.CanExecute(null))
			{
				arg.HasSettingsChanges = true;
				arg.SaveSettingsActions.Add(() => SaveChangedSettings.Execute(null));
			}
		}
		/// <summary>
		/// Drops all three handlers and resets the flag, no matter what flag value is passed in.
		/// </summary>
		private void HandleNavigationEvent(bool obj)
		{
			_eventAggregator.GetEvent<IsModuleSettingsChangedEvent>().Unsubscribe(HandleChangedSettings);
			_eventAggregator.GetEvent<IsNavigatedFromModulesSettingsEvent>().Unsubscribe(HandleNavigationEvent);
			_eventAggregator.GetEvent<DiscardSettingsChangesEvent>().Unsubscribe(DiscardChangesHandler);
			_isSubscribed= false;
		}
		/// <summary>
		/// Any discard request published on the aggregator reverts this view model's edits through
		/// the base DiscardChanges.
		/// </summary>
		private void DiscardChangesHandler(DiscardSettingsChangesEvent arg)
		{
			DiscardChanges();
		} 
		#endregion

	}
}
