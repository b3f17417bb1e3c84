/*
 * View model for a dialog that lists contracting parties with an active route to a chosen sender
 * connection and lets the user search, pick one and close. A SenderConnectionSelectedEvent stores
 * the connection and triggers a load. The clear and search commands reload the list, without or
 * with a filter built from SearchText. Each load runs in a read-only unit-of-work scope, queries
 * the repository and replaces the adapter list. Choosing a party publishes it if one is selected,
 * and both choosing and closing set CanCloseDialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.QueryObjects;
using LANBEREL.Edo.LogicLayer.Filter;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Resources;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Edo.Module.Views {
	internal class ChooseAgentDialogModel : WithCommandsViewModel, IChooseAgentDialogModel {

		
		#region Fields

		readonly IRegionManager _regionManager;
		readonly IEdoUoWService _edoUowService;
		readonly IEdoDalFacade _edoDalFacade;
		readonly IEventAggregator _eventAggregator;

		ContractorAdapter _selectedContractingPartyAdapter;
		IEnumerable<ContractorAdapter> _adapters;
		/// <summary>
		/// Must be set before any load runs, because every load reads its Identifier; only the
		/// connection event handler assigns it.
		/// </summary>
		IConnection _connection;
		bool _canClose;
		string _searchText;

		#endregion

		#region Constructor

		public ChooseAgentDialogModel( IRegionManager regionManager, IEdoUoWService edoUowService, IEdoDalFacade edoDalFacade, IEventAggregator eventAggregator ) {
			_regionManager = regionManager;
			_edoDalFacade = edoDalFacade;
			_edoUowService = edoUowService;
			_eventAggregator = eventAggregator;

			ConfigureCommands();
			ConfigureEvents();
		}

		~ChooseAgentDialogModel() {
		}

		#endregion

		#region Properties

		public ContractorAdapter SelectedContractingPartyAdapter {
			get {
				return _selectedContractingPartyAdapter;
			}
			set {
				 _selectedContractingPartyAdapter = value;
				 RaisePropertyChanged( () => SelectedContractingPartyAdapter );
			}
		}

		public IEnumerable<ContractorAdapter> ContractingPartiesAdapter {
			get {
				return _adapters;
			} 
			private set {
				_adapters = value;
				RaisePropertyChanged( () => ContractingPartiesAdapter );
			}
		}

		#endregion
		#region Event

		void ConfigureEvents() {
			_eventAggregator.GetEvent<SenderConnectionSelectedEvent>().Subscribe( HandleSenderConnectionSelectedEvent );
			}

		void HandleSenderConnectionSelectedEvent(IConnection connection) {
			_connection = connection;
			LoadDataFromRepository(null);
		}

		#endregion

		#region Commands

		void ConfigureCommands() {
			_commands["CloseCommand"] = new AutoCanExecuteCommandWrapper( new DelegateCommand( CloseView ));
			_commands["SelectedCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(SelectedView));

			_commands["ClearCommand"] = new AutoCanExecuteCommandWrapper( new DelegateCommand( ClearView ) );
			_commands["SearchCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(SearchView));
		}

		void ClearView() {
			SearchText = string.Empty;
			LoadDataFromRepository(null);
		}

		void SearchView() {
			string inn = string.Empty;
			string name = string.Empty;

			if ( !string.IsNullOrEmpty( SearchText ) ) {
				string searchedVal = SearchText.Replace("-", "");
				// After removing hyphens, "12-34567890" becomes "1234567890": that is 10 digits,
				// so it is treated as an INN, while "Acme 123" is treated as a name. The INN
				// passed on is the original SearchText with its hyphens kept.
				bool isInn = searchedVal.Length == 10 || searchedVal.Length == 12;
				bool isNumber = Regex.IsMatch( searchedVal, @"^\d+$" );

				if ( isInn && isNumber ) {
					inn = SearchText;
				}
				else {
					name = SearchText;
				}
			}

			// An empty search still passes a non-null filter with two empty strings, whereas
			// ClearView passes null so that no filter is applied.
			LoadDataFromRepository(new FilterViewVisualState(name, inn));
		}

		void CloseView() {
			CanCloseDialog = true;
		}

		void SelectedView() {
			// With nothing selected, no event is published, but the dialog still closes.
			if(_selectedContractingPartyAdapter != null)
				_eventAggregator.GetEvent<SelectedContractingPartyMessageEvent>().Publish(_selectedContractingPartyAdapter.AdaptedItem);
			CanCloseDialog = true;
		}
		#endregion

		void LoadDataFromRepository(FilterViewVisualState filter) {
			using ( _edoUowService.GetScope( UnitOfWorkScopeTransactionOptions.ReadOnly ) ) {
				var queryParam = new EdoContractorQueryParam() { 
					IsArchived = false, 
					WithRouteToConnectionIdentifier = _connection.Identifier 
				};
				// A null filter leaves Inn and Name unset, so only the archive and connection
				// conditions apply.
				if ( filter.IsNotNull() ) {
					queryParam.Inn = filter.Inn;
					queryParam.Name = filter.AgentName;
				}

				// The in-memory Where also requires the matching route to be in the Active state,
				// which the query parameters do not express.
				var entities = _edoDalFacade.Repositories.ContractingPartyRepository.Query( queryParam ) 
					.Where( c => c.Routes.Any( r => r.ConnectionIdentifier == _connection.Identifier &&  r.State == ContractorRouteState.Active ) ).ToArray();

				// The arrays are built while the read-only scope is still open, so binding to the
				// list later does not enumerate the query again.
				ContractingPartiesAdapter = entities.Select( x => new ContractorAdapter( x ) ).ToArray();
			}
		}

		/// <summary>
		/// This class only ever sets the value to true and never resets it.
		/// </summary>
		public bool CanCloseDialog {
			get {
				return _canClose;
			}
			private set {
				_canClose = value;
				RaisePropertyChanged( () => CanCloseDialog );
			}
		}

		public string SearchText {
			get {
				return _searchText;
			}
			set {
				_searchText = value;
				RaisePropertyChanged( () => SearchText );
			}
		}
	}
}
