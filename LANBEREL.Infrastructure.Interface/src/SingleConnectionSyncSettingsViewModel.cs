/*
 * Base view model for the sync panel of a company served by one connection of type TConnection. It
 * listens for company load, save, sync-state, sync-completion and account-deletion events, finds
 * the company's connection through subclass hooks, and shows the parameter and document sync
 * states and dates. Every property update is marshalled through the UI dispatcher. Its two
 * commands fetch the edited company through a request event, stop with a message if there is no
 * CEO certificate, there are unsaved changes or no connection is found, and otherwise open a
 * progress host and publish the subclass's activity for running, paired with a callback that
 * publishes SyncCompletedEvent so this panel refreshes.
 */
using System;
using System.Linq.Expressions;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Constants;
using LANBEREL.Utility.WPF;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.Activities;
using System.Collections.Generic;
using System.Windows.Threading;

namespace LANBEREL.Infrastructure.Interface
{
	public abstract class SingleConnectionSyncSettingsViewModel<TConnection> : DelayBusyViewModel,
																			   ISingleConnectionSyncSettingsViewModel
	{
		protected SyncStates _connectionSyncState;
		protected DateTime? _lastDateSync;
		protected SyncStates _exchangesSyncState;
		protected DateTime? _lastExchangesDateSync;
		protected IEventAggregator _eventAggregator;
		protected ILoggerFacade _logger;
		private IHostContentFactory _hostFactory;
		private IRegionManager _regionManager;
		protected bool _isShowSyncInfo;

		protected abstract void OnSyncAccountDelete(ICompany company);
		/// <summary>
		/// May return null; the commands then show a message and the panel hides its sync info.
		/// </summary>
		protected abstract TConnection GetConnectionForCompany(ICompany company);
		/// <summary>
		/// A null result is shown as default states with no dates.
		/// </summary>
		protected abstract IConnectionSyncInfo GetSyncInfo(TConnection connection);
		protected abstract IActivity GetSyncParametrsActivity(TConnection company);
		protected abstract IActivity GetSyncExchangesActivity(TConnection connection, ICompany company);

		public SingleConnectionSyncSettingsViewModel(IEventAggregator eventAggregator, 
			ILoggerFacade logger,
			IHostContentFactory hostFactory,
			IRegionManager regionManager)
		{
		    _eventAggregator = eventAggregator;
		    _logger = logger;
		    _hostFactory = hostFactory;
		    _regionManager = regionManager;
			// Dispatcher through which every bound property below is set, so handlers called on
			// other threads can still update the view.
			UiDispatcher = UIThreadDispatcher.Instance;
			DialogRequest = new CanCloseUserDialogRequestt();
			// Both calls are virtual and run from this constructor, so overrides run before a
			// derived constructor body, and subscribed handlers can fire from then on.
			ConfigureCommands();
			SubscribeEvents();
		}

		/// <summary>
		/// Признак наличия информации о синхронизации
		/// </summary>
		public bool IsShowSyncInfo
		{
			get
			{
				return _isShowSyncInfo;
			}
			protected set
			{
				_isShowSyncInfo = value;
				RaisePropertyChanged(() => IsShowSyncInfo);
			}
		}

		/// <summary>
		/// Состояние синхронизации параметров для текущей компании
		/// </summary>
		public SyncStates ConnectionSyncState
		{
			get
			{
				return _connectionSyncState;
			}
			protected set
			{
				_connectionSyncState = value;
				RaisePropertyChanged(() => ConnectionSyncState);
			}
		}
		
		/// <summary>
		/// Дата последней синхронизации параметров текущей компании
		/// </summary>
		public DateTime? LastParametersDateSync
		{
			get
			{
				return _lastDateSync;
			}
			protected set
			{
				_lastDateSync = value;
				RaisePropertyChanged(() => LastParametersDateSync);
			}
		}

		/// <summary>
		/// Состояние синхронизации документов для текущей компании
		/// </summary>
		public SyncStates ExchangesSyncState
		{
			get
			{
				return _exchangesSyncState;
			}
			protected set
			{
				_exchangesSyncState = value;
				RaisePropertyChanged(() => ExchangesSyncState);
			}
		}

		/// <summary>
		/// Дата последней синхронизации документов текущей компании
		/// </summary>
		public DateTime? LastExchangesDateSync
		{
			get
			{
				return _lastExchangesDateSync;
			}
			protected set
			{
				_lastExchangesDateSync = value;
				RaisePropertyChanged(() => LastExchangesDateSync);
			}
		}

		/// <summary>
		/// Not assigned here; each failed check in the commands raises its message through it, so
		/// it must be set before a command runs.
		/// </summary>
		public UserDialogRequest InfoDialog { get; set; }

		protected Dispatcher UiDispatcher { get; private set; }

		/// <summary>
		/// Raised with a new progress host before each sync starts.
		/// </summary>
		public CanCloseUserDialogRequestt DialogRequest { get; set; }

		/// <summary>
		/// Загрузка команд для модели
		/// </summary>
		protected virtual void ConfigureCommands()
		{
			_commands[CommonUCCommands.DoSyncParameters] = new DelegateCommand(DoSyncParameters);
			_commands[CommonUCCommands.DoSyncExchanges] = new DelegateCommand(DoSyncExchanges);
		}

		/// <summary>
		/// DoSyncParameters
		/// </summary>
		protected void DoSyncParameters()
		{
			// The company and its unsaved-changes flag come from whoever answers the request
			// event, not from state held in this class.
			var resultCompanyState = GetCompanyWithStateForSync();
			// Checks run in this order: certificate, unsaved changes, connection; the first
			// failure shows its message on the UI thread and nothing is started.
			if (resultCompanyState.Company.CeoCertificate.IsNull())
			{
				ThreadExtensions.Invoke(UiDispatcher, new Action(() =>
				{
					InfoDialog.Raise("Необходимо указать сертификат компании.");
				}), DispatcherPriority.Normal);
				return;
			}
			if (resultCompanyState.HasUnsavedChanges)
			{
				ThreadExtensions.Invoke(UiDispatcher, new Action(() =>
				{
					InfoDialog.Raise("Необходимо сохранить изменения в компании перед синхронизацией.");
				}), DispatcherPriority.Normal);
				return;
			}
			var connection = GetConnectionForCompany(resultCompanyState.Company);
			if (connection == null)
			{
				ThreadExtensions.Invoke(UiDispatcher, new Action(() =>
				{
					InfoDialog.Raise("Не найдено подключение ФНС для компании");
				}), DispatcherPriority.Normal);
				return;
			}
			// The progress host is opened and navigated to the progress view before the activity
			// is published for running.
			ProgressReportNavigate();

			var activity = GetSyncParametrsActivity(connection);
			// The dictionary pairs the activity with a callback that publishes SyncCompletedEvent
			// for this company; this view model subscribes to that event, so its states refresh
			// after the run.
			_eventAggregator.GetEvent<ActivityRunReportingEvent>()
				.Publish(new ActivityRunReportingEventArg("Синхронизация",
					"Синхронизация завершена", new Dictionary<IActivity, Action>()
				{
					{ activity, () => _eventAggregator.GetEvent<SyncCompletedEvent>().Publish(resultCompanyState.Company) }
				}));
		}

		/// <summary>
		/// DoSyncExchanges
		/// </summary>
		protected void DoSyncExchanges()
		{
			// Same checks and flow as DoSyncParameters; only the activity differs, and it also
			// receives the company.
			var resultCompanyState = GetCompanyWithStateForSync();
			if (resultCompanyState.Company.CeoCertificate.IsNull())
			{
				ThreadExtensions.Invoke(UiDispatcher, new Action(() =>
				{
					InfoDialog.Raise("Необходимо указать сертификат компании.");
				}), DispatcherPriority.Normal);
				return;
			}
			if (resultCompanyState.HasUnsavedChanges)
			{
				ThreadExtensions.Invoke(UiDispatcher, new Action(() =>
				{
					InfoDialog.Raise("Необходимо сохранить изменения в компании перед синхронизацией.");
				}), DispatcherPriority.Normal);
				return;
			}
			var connection = GetConnectionForCompany(resultCompanyState.Company);
			if (connection == null)
			{
				ThreadExtensions.Invoke(UiDispatcher, new Action(() =>
				{
					InfoDialog.Raise("Не найдено подключение ФНС для компании");
				}), DispatcherPriority.Normal);
				return;
			}
			ProgressReportNavigate();

			var activity = GetSyncExchangesActivity(connection, resultCompanyState.Company);
			_eventAggregator.GetEvent<ActivityRunReportingEvent>()
				.Publish(new ActivityRunReportingEventArg("Синхронизация",
				"Синхронизация завершена", new Dictionary<IActivity, Action>()
				{
					{ activity, () => _eventAggregator.GetEvent<SyncCompletedEvent>().Publish(resultCompanyState.Company) }
				}));
		}

		private void ProgressReportNavigate()
		{
			// A new host is created for each run, shown through DialogRequest, and its own region
			// receives the progress report view; the navigation callback ignores the result.
			var content = _hostFactory.CreateHost();
			DialogRequest.Raise(content);
			_regionManager.RequestNavigate(content.RegionName, CommonViewNames.ProgressReportView, c =>
			{
			});
		}

		protected virtual void SubscribeEvents()
		{
			_eventAggregator.GetEvent<CompanyEditCompleteEvent>().Subscribe(OnCompanySaved);
			_eventAggregator.GetEvent<CompanyForEditLoadedEvent>().Subscribe(OnCompanyLoaded);
			_eventAggregator.GetEvent<SyncStateChangedEvent>().Subscribe(OnAfterCompanySynced);
			_eventAggregator.GetEvent<SyncCompletedEvent>().Subscribe(OnSyncComplete);
			_eventAggregator.GetEvent<SyncAccountDeletedEvent>().Subscribe(OnSyncAccountDelete);
		}

		protected virtual void OnCompanyLoaded(CompanyForEditLoadedEvent args)
		{
			RefreshSyncStates(args.Company, args.WorkMode);
		}

		protected void OnCompanySaved(CompanyEditCompleteEventArgs args)
		{
			RefreshSyncStates(args.Company, args.WorkMode);
		}

		protected void OnAfterCompanySynced(ICompany company)
		{
			RefreshSyncStates(company, null);
		}

		protected void OnSyncComplete(ICompany company)
		{
			RefreshSyncStates(company, null);
		}

		protected void RefreshSyncStates(ICompany company, WorkMode? workMode)
		{
			// Example: workMode Create hides sync info without looking up a connection; a null
			// workMode, as sent by the sync events, or any other mode with a non-null company
			// looks up the connection.
			if ((workMode == null || workMode != WorkMode.Create) && company != null)
			{
				// The lookups run on the calling thread; only the property assignments go through
				// the dispatcher.
				var connection = GetConnectionForCompany(company);
				if (connection != null)
				{
					var syncInfo = GetSyncInfo(connection);
					ThreadExtensions.Invoke(UiDispatcher, new Action(() =>
					{
						// A connection without sync info resets both states to their defaults and
						// clears both dates.
						ConnectionSyncState = syncInfo == null ? default(SyncStates) : syncInfo.ParametersSyncState;
						LastParametersDateSync = syncInfo == null ? default(DateTime?) : syncInfo.LastParametersSyncDate;
						ExchangesSyncState = syncInfo == null ? default(SyncStates) : syncInfo.ExchangesSyncState;
						LastExchangesDateSync = syncInfo == null ? default(DateTime?) : syncInfo.LastExchangesSyncDate;
					}), DispatcherPriority.Normal);
				}
				// Sync info is shown whenever a connection exists, even one without sync info,
				// which then shows the defaults set above.
				ThreadExtensions.Invoke(UiDispatcher, new Action(() =>
				{
					IsShowSyncInfo = connection != null;
				}), DispatcherPriority.Normal);
			}
			else
			{
				ThreadExtensions.Invoke(UiDispatcher, new Action(() =>
				{
					IsShowSyncInfo = false;
				}), DispatcherPriority.Normal);
			}
		}

		protected (ICompany Company, bool HasUnsavedChanges) GetCompanyWithStateForSync()
		{
			var request = new CompanyForSyncRequest();
			// The request is read right after Publish returns, so this relies on subscribers
			// filling it during the publish call.
			_eventAggregator.GetEvent<CompanyForSyncRequest>().Publish(request);
			return (request.Company, request.HasUnsavedChanges);
		}
	}
}
