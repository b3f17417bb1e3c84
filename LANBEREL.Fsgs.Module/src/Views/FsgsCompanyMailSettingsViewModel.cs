/*
 * Shows and saves the mail-exchange flags for the connections of a company being edited.
 * Connections arrive from a read-only query in OnLoad or from a ConnectionIsNeedChangedEvent.
 * Either way, SetupViewModel rebuilds the bound adapter list on the UI thread. It then registers
 * the flags with the change observer, which only OnLoad supplies, so OnLoad must run before that
 * handler. When a company change completes outside view mode, the connections last received from
 * the event get their flags rewritten and saved in one committed scope.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.UnitOfWork;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace LANBEREL.Fsgs.Module.Views
{
	internal class FsgsCompanyMailSettingsViewModel : CompanyMailSettingsViewModel, IFsgsCompanyMailSettingsViewModel
	{
		/// <summary>
		/// Bound adapter list, cleared and refilled on the UI thread on each setup.
		/// </summary>
		public ObservableCollection<CompanyMailSettingsConnectionAdapter> Connections { get; } = new ObservableCollection<CompanyMailSettingsConnectionAdapter>();

		protected readonly IFsgsUoWService _uowService;
        protected readonly IFsgsDalFacade _dalFacade;
        protected readonly IDispatcherService _dispatcherService;
        
		private bool _isShowMailConfig;
		/// <summary>
		/// Only the connection event assigns this, not OnLoad, and it is the set written back on
		/// save. It starts empty, so nothing is saved before that event.
		/// </summary>
		private IEnumerable<IConnection> _connections;
		/// <summary>
		/// Taken from the load event and dereferenced in SetupViewModel.
		/// </summary>
		private PropertyChangeObserver _propertyObserver;

		public FsgsCompanyMailSettingsViewModel(IEventAggregator eventAggregator, IFsgsUoWService uowService, IFsgsDalFacade dalFacade, IDispatcherService dispatcherService)
			: base(eventAggregator)
		{
			_uowService = uowService;
			_dalFacade = dalFacade;
            _dispatcherService = dispatcherService;
            _connections = new List<IConnection>();
		}

		protected override void OnLoad(CompanyForEditLoadedEvent arg)
		{
			_propertyObserver = arg.ChangeObserver;

			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
			{
				List<IConnection> connections = _dalFacade.Repositories.ConnectionRepository.Query(new FsgsConnectionQueryParam()
				{
					CompanyIdentifiers = new[] { arg.Company.Identifier }
				}).ToList();
				SetupViewModel(connections);
			}
		}


		protected override void OnCompanyChangeCompleted(LANBEREL.Infrastructure.DAL.Entities.ICompany company, WorkMode WorkMode)
		{
			// In view mode no changes are written.
			if (WorkMode == WorkMode.View)
				return;
			using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
			{
				// Nothing is written unless the event supplied connections and the mail config is
				// shown. In that case the scope is not committed.
				if (_connections.Any() && IsShowMailConfig)
				{
					if (!CanExchangeMail)
					{
						// With the master switch off, every saved connection gets false, whatever
						// its own adapter says.
						SaveConnections(_connections, c => false);
					}
					else
					{
						// With the master switch on, each connection takes the flag of the adapter
						// with the same Identifier. A connection with no adapter gets true.
						SaveConnections(_connections, (conn) =>
						{
							var conVm = Connections.FirstOrDefault(c => c.GetAdaptedItem().Identifier == conn.Identifier);
							if (conVm == null)
								return true;
							return conVm.CanExchangeMail;
						});
					}

					scope.Commit();
				}
			}
		}

		protected override void SubscribeEvents()
		{
			base.SubscribeEvents();
			_eventAggregator.GetEvent<ConnectionIsNeedChangedEvent>().Subscribe(HandleConnectionIsNeedChanged);
		}

		public bool IsShowMailConfig
		{
			get { return _isShowMailConfig; }
			protected set
			{
				_isShowMailConfig = value;
				RaisePropertyChanged(() => IsShowMailConfig);
			}
		}

		private void HandleConnectionIsNeedChanged(ConnectionIsNeedChangedEvent arg)
		{
			// This event sets visibility and replaces the connection set used by later saves.
			IsShowMailConfig = arg.IsShowView;
			_connections = arg.Connections;
			SetupViewModel(_connections);
		}

		private void SetupViewModel(IEnumerable<IConnection> connections)
		{
			_dispatcherService.ExecuteInUIThread(() =>
			{
                Connections.Clear();
                Connections.AddRange(connections.Select(x => new CompanyMailSettingsConnectionAdapter(x)));
				// The master flag is true when there are no connections or at least one can
				// exchange mail. For example, flags {false, true} give true and {false, false}
				// give false.
				CanExchangeMail = !connections.Any() || connections.Any(x => x.CanExchangeMail);
			});

			// Registers the master flag and each adapter's flag with the observer obtained in
			// OnLoad.
			_propertyObserver.Create(() => CanExchangeMail);
			foreach (var connection in Connections)
			{
				_propertyObserver.Create(() => connection.CanExchangeMail);
			}
		}

		private void SaveConnections(IEnumerable<IConnection> connections, Func<IConnection, bool> canExchangeMailFunc)
		{
			// Skips connections with a blank Email and connections whose Identifier string does
			// not match exactly one stored record. Each of these checks opens its own read-only
			// scope.
			foreach (var c in connections.Where(c => !c.Email.IsNullEmptyOrWhiteSpace() && ConnectionContainsInDatabase(c.Identifier.ToString())))
			{
				c.CanExchangeMail = canExchangeMailFunc(c);
				_dalFacade.Repositories.ConnectionRepository.Save(c);
			}
		}

		private bool ConnectionContainsInDatabase(String identifier)
		{
			FsgsConnectionQueryParam queryParam = new FsgsConnectionQueryParam()
			{
				Identifier = identifier
			};

			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
			{
				// Exactly one match counts as present, so zero matches or duplicates both count as
				// absent.
				return _dalFacade.Repositories.ConnectionRepository.QueryCount(queryParam) == 1;
			}
		}
	}
}
