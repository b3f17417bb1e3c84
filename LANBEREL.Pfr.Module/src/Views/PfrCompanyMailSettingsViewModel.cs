/*
 * Manages the mail exchange settings for each connection while a company is edited. On load it
 * queries the company's connections and rebuilds one adapter per connection on the UI thread. A
 * later ConnectionIsNeedChangedEvent replaces that list, stores it and decides whether the mail
 * section is shown. When a company change completes outside view mode, the stored connections are
 * written back with their mail flags in one unit-of-work scope, which is then committed. Observers
 * for the company flag and for each adapter's flag are registered on the change observer that
 * comes with the load event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Pfr.Module.Views
{
	internal class PfrCompanyMailSettingsViewModel : CompanyMailSettingsViewModel, IPfrCompanyMailSettingsViewModel
	{
		protected readonly IPfrUoWService _uowService;
		protected readonly IPfrDalFacade _dalFacade;
		protected readonly IDispatcherService _dispatcherService;
		/// <summary>
		/// Set only from ConnectionIsNeedChangedEvent; while it is false, OnCompanyChangeCompleted
		/// saves nothing.
		/// </summary>
		private bool _isShowMailConfig;
		/// <summary>
		/// Null until the first ConnectionIsNeedChangedEvent, because OnLoad does not assign it;
		/// while it is null nothing is saved.
		/// </summary>
		private IEnumerable<IConnection> _connections;
		private PropertyChangeObserver _propertyObserver;

		public ObservableCollection<CompanyMailSettingsConnectionAdapter> Connections { get; } =
			new ObservableCollection<CompanyMailSettingsConnectionAdapter>();

		public PfrCompanyMailSettingsViewModel(
			Microsoft.Practices.Prism.Events.IEventAggregator eventAggregator,
			IPfrUoWService uowService,
			IPfrDalFacade dalFacade,
			IDispatcherService dispatcherService)
			: base(eventAggregator)
		{
			_uowService = uowService;
			_dalFacade = dalFacade;
			_dispatcherService = dispatcherService;
		}

		protected override void OnLoad(CompanyForEditLoadedEvent arg)
		{
			_propertyObserver = arg.ChangeObserver;

			using (_uowService.GetScope())
			{
				var connections =
					_dalFacade.Repositories.ConnectionRepository.Query(
						new PfrConnectionQueryParam(){
							CompanyIdentifier = arg.Company.Identifier
						}).ToList();
				SetupViewModel(connections);
			}
		}

		protected override void OnCompanyChangeCompleted(ICompany company, WorkMode WorkMode)
		{
			if (WorkMode == WorkMode.View)
				return;

			// The commit sits inside the guard, so with no stored connections or a hidden mail
			// section the scope ends without a commit.
			using (var scope = _uowService.GetScope())
				if (_connections != null && _connections.Any() && IsShowMailConfig)
				{
					if (!CanExchangeMail)
					{
						// Mail exchange is off for the company, so every eligible connection is
						// saved with CanExchangeMail false.
						SaveConnections(_connections, c => false);
					}
					else
					{
						SaveConnections(_connections, conn =>
							{
								var selectedConnection =
									Connections.FirstOrDefault(
										c => c.GetAdaptedItem().Identifier == conn.Identifier);
								// A connection with no matching adapter keeps mail exchange
								// enabled.
								if (selectedConnection == null)
									return true;

								return selectedConnection.CanExchangeMail;
							});
					}

					scope.Commit();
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
					// True when there are no connections or at least one can exchange mail; for
					// example, two connections that both have it off give false.
					CanExchangeMail = !connections.Any() ||
									  connections.Any(x => x.CanExchangeMail);
				});

			_propertyObserver.Create(() => CanExchangeMail);
			foreach (var connection in Connections)
				_propertyObserver.Create(() => connection.CanExchangeMail);
		}

		private void SaveConnections(IEnumerable<IConnection> connections, Func<IConnection,bool> canExchangeMailFunc)
		{
			// Connections with no email address, or not found exactly once in the database, are
			// skipped, so only connections already stored are saved.
			foreach (var conn in connections.Where(c=>!c.Email.IsNullEmptyOrWhiteSpace() && ConnectionContainsInDatabase(c.Identifier)))
			{
				conn.CanExchangeMail = canExchangeMailFunc(conn);
				_dalFacade.Repositories
					.ConnectionRepository
					.Save(conn);
			}
		}

		private bool ConnectionContainsInDatabase(Guid identifier)
		{
			var @params = new PfrConnectionQueryParam()
				{
					ConnectionIdentifiers = new []{ identifier }
				};
			// Opens its own scope that requires a transaction for the count query.
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequireTransaction))
				return _dalFacade.Repositories.ConnectionRepository.QueryCount(@params) == 1;
		}
	}
}
