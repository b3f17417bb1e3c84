/*
 * Backs the connection-string dialog: it edits a SqlConnectionString, loads server and database
 * names in background tasks through SmoTasks, and publishes the result on Apply. A
 * ShowConnectionStringDilaogEvent replaces the edited object and sets the authentication mode to
 * match it. Close and Apply only set CanCloseDialog, leaving the actual closing to whatever hosts
 * the dialog. Editing the server name drops the database list, since it belonged to the previous
 * server.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Admin.Module.Enums;
using LANBEREL.Admin.Module.Events;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Admin.Module.Views
{
	public class SqlConnectionStringViewModel: WithCommandsViewModel,
		ISqlConnectionStringViewModel, INotifyCanCloseChanged, IDataErrorInfo
	{
		#region Members
		
		private SqlConnectionString _connectionString;
		private readonly IViewModelErrorsInfo _errorsInfo;

		private bool _canClose;

		private AuthenticationType _authenticationType;
		private IEnumerable<string> _servers;
		private IEnumerable<string> _databases;
		private bool _isServersLoading;
		private bool _isDatabasesLoading;
		private readonly ISmoTasks _smoTasks;

		private readonly IEventAggregator _eventAggregator;
		
		#endregion

		#region Constructor

		public SqlConnectionStringViewModel(IEventAggregator eventAggregator, IViewModelErrorsInfo errorsInfo)
		{
			_eventAggregator = eventAggregator;
			_errorsInfo = errorsInfo;
			
			SubscribeEvents();

			ConfigureCommands();
			
			_smoTasks = new SmoTasks();

			// Defaults to Windows authentication with pooling off until a show event supplies a
			// string.
			ConnectionString = new SqlConnectionString
			{
				IntegratedSecurity = true,
				Pooling = false
			};
		}

		#endregion

		#region Properties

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

		#region Servers

		public IEnumerable<string> Servers
		{
			get
			{
				return _servers;
			}
			private set
			{
				_servers = value;
				RaisePropertyChanged(() => Servers);
			}
		}

		public string EnteredServerName
		{
			get
			{
				return ConnectionString.Server;
			}
			set
			{
				ConnectionString.Server = value;
				// The loaded databases belonged to the old server, so they are cleared until
				// LoadDatabases runs again.
				Databases = null;
				RaisePropertyChanged(() => EnteredServerName);
			}
		}

		#endregion

		#region Databases

		public IEnumerable<string> Databases
		{
			get
			{
				return _databases;
			}
			private set
			{
				_databases = value;
				RaisePropertyChanged(() => Databases);
			}
		}

		#endregion


		public bool IsServersLoading
		{
			get
			{
				return _isServersLoading;
			}
			private set
			{
				_isServersLoading = value;
				RaisePropertyChanged(() => IsServersLoading);
			}
		}
		
		
		public bool IsDatabasesLoading
		{
			get
			{
				return _isDatabasesLoading;
			}
			private set
			{
				_isDatabasesLoading = value;
				RaisePropertyChanged(() => IsDatabasesLoading);
			}
		}

		public SqlConnectionString ConnectionString
		{
			get
			{
				return _connectionString;
			}
			private set
			{
				_connectionString = value;
				RaisePropertyChanged(() => ConnectionString);
				// EnteredServerName reads through to this object, so bindings must be told it
				// changed when the object is replaced.
				RaisePropertyChanged(() => EnteredServerName);
			}
		}

		public AuthenticationType AuthenticationType
		{
			get
			{
				return _authenticationType;
			}
			set
			{
				_authenticationType = value;
				// With no connection string (a show event may pass null) only the mode is stored.
				if (ConnectionString != null)
				{
					// Windows mode means integrated security, and switching to it blanks the SQL
					// login and password so no stale credentials stay in the string.
					ConnectionString.IntegratedSecurity = _authenticationType == AuthenticationType.Windows;

					if (value == AuthenticationType.Windows)
					{
						ConnectionString.UserName = "";
						ConnectionString.Password = "";
					}
				}

				RaisePropertyChanged(() => AuthenticationType);
			}
		}

		#endregion

		#region Commands

		private void ConfigureCommands()
		{
			Commands["Close"] = new DelegateCommand(()=> CanCloseDialog = true);
			Commands["LoadServers"] = new DelegateCommand(OnLoadServers);
			Commands["ReloadServers"] = new DelegateCommand(OnReloadServers);
			Commands["LoadDatabases"] = new DelegateCommand(OnLoadDatabases);
			Commands["Apply"] = new DelegateCommand(OnAplly);
		}

		private void OnAplly()
		{
			// Publishes the edited object itself, then allows the dialog to close.
			_eventAggregator.GetEvent<ChangeConnectionStringEvent>().Publish(ConnectionString);
			CanCloseDialog = true;
		}
		
		private void OnReloadServers()
		{
			Servers = null;
			Databases = null;

			AsyncLoadServers();
		}

		private void OnLoadServers()
		{
			// Servers are scanned only while none are loaded; ReloadServers nulls the list first
			// to force a new scan.
			if (Servers == null)
			{
				Databases = null;

				AsyncLoadServers();
			}
		}

		private void AsyncLoadServers()
		{
			IsServersLoading = true;

			// SqlServers is sorted and materialised inside the task, so the network scan runs off
			// the calling thread.
			Task<IEnumerable<string>>.Factory.StartNew(()=> _smoTasks.SqlServers.OrderBy(x => x).ToArray()).
				ContinueWith(t =>
				{
					Servers = t.Result;
					IsServersLoading = false;
				});
		}
		
		private void OnLoadDatabases()
		{
			// Without a server name nothing loads and Databases stays as it is.
			if (ConnectionString != null && !string.IsNullOrEmpty(ConnectionString.Server))
			{
				IsDatabasesLoading = true;
				
				// GetDatabases returns an empty list on connection failure, so a bad server or
				// login just yields no databases.
				Task<IEnumerable<string>>.Factory.StartNew(()=> _smoTasks.GetDatabases(ConnectionString)).
					ContinueWith(t =>
					{
						Databases = t.Result;
						IsDatabasesLoading = false;
					});
			}
		}

		#endregion

		#region EventHandlers

		private void SubscribeEvents()
		{
			_eventAggregator.GetEvent<ShowConnectionStringDilaogEvent>().Subscribe(ShowConnectionStringDilaogEventHandler);
		}

		private void ShowConnectionStringDilaogEventHandler(SqlConnectionString connectionString)
		{
			ConnectionString = connectionString;
			// Null or integrated-security strings select Windows mode, otherwise SQL Server mode;
			// the setter then syncs IntegratedSecurity and, for Windows, blanks the payload's
			// credentials.
			AuthenticationType = ConnectionString == null || ConnectionString.IntegratedSecurity ? AuthenticationType.Windows : AuthenticationType.SQLServer;
		}

		#endregion
		
		#region Private Methods
		
		/// <summary>
		/// Clears stored validation errors for the property named by the expression and re-raises
		/// its change so bindings query IDataErrorInfo again.
		/// </summary>
		private void ClearErrorFor(System.Linq.Expressions.Expression<Func<object>> expression)
		{
			_errorsInfo.ClearDataFor(expression);
			RaisePropertyChanged(expression);
		}

		#endregion

		#region IDataErrorInfo

		/// <summary>
		/// Validation messages come entirely from the injected errors store; this explicit
		/// IDataErrorInfo implementation only forwards to it.
		/// </summary>
		string IDataErrorInfo.Error
		{
			get
			{
				return _errorsInfo.Error;
			}
		}

		string IDataErrorInfo.this[string columnName]
		{
			get
			{
				return _errorsInfo[columnName];
			}
		}

		#endregion
	}
}
