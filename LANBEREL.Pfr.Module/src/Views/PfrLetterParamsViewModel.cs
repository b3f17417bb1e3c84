/*
 * Lets the user pick one of the reporting company's connections before writing a letter. Each
 * arrival registers a global confirm command and reloads the company's available connections from
 * the dirty database. Leaving unregisters that command. Confirming navigates the reporting content
 * panel to the mail view and publishes a view letter event in edit mode carrying the chosen
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Pfr.Module.Views
{
	public class PfrLetterParamsViewModel : WithCommandsViewModel, IPfrLetterParamsViewModel
	{
		public PfrLetterParamsViewModel(IRegionManager regionManager, IPfrDalFacade dalFacade, IPfrUoWService uowService, IPfrModuleEnvironment moduleEnvironment, IEventAggregator eventAggregator, IGlobalCommands globalCommands)
		{
			_regionManager = regionManager;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_moduleEnvironment = moduleEnvironment;
			_eventAggregator = eventAggregator;
			_globalCommands = globalCommands;
		}

		public IEnumerable<IConnection> Connections
		{
			get { return _connections; }
			private set
			{
				// Copied into a list, so Count and First in SetupConnections enumerate memory
				// rather than re-running the query.
				_connections = value.ToList();
				RaisePropertyChanged(() => Connections);
			}
		}

		public IConnection SelectedConnection
		{
			get { return _selectedConnection; }
			set
			{
				_selectedConnection = value;
				RaisePropertyChanged(() => SelectedConnection);
			}
		}

		public bool KeepAlive { get { return true; } }

		public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
		{
			continuationCallback(true);
		}

		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return true;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
			// Pairs with the registration in OnNavigatedTo, so the confirm command is registered
			// only while this view is the active target.
			_globalCommands.UnregisterCommand("inf:ConfirmLetterCreationCommand");
		}

		public void OnNavigatedTo(NavigationContext navigationContext)
		{
			// The command's availability is driven by CanHandleGoNext, so confirm stays disabled
			// until a connection is selected.
			_globalCommands.RegisterCommand("inf:ConfirmLetterCreationCommand", new AutoCanExecuteCommandWrapper(
					new DelegateCommand(HandleGoNext, CanHandleGoNext)), true);

			// Because of the as cast, a missing parameter or one that is not an ICompany leaves
			// _reportingCompany null. SetupConnections then keeps the previous list and selection.
			_reportingCompany = _moduleEnvironment.GetParameter(Constants.ModuleEnvironmentParams.ReportingCompany) as ICompany;
			SetupConnections();
		}

		private bool CanHandleGoNext()
		{
			// A connection can be selected by the user or by the single-connection auto-selection
			// in SetupConnections.
			return _selectedConnection.IsNotNull();
		}

		private void HandleGoNext()
		{
			_regionManager.RequestNavigate("inf:ReportingContentPanelRegion", Constants.ViewNames.WriteMailView);
			_eventAggregator.GetEvent<ViewLetterEvent>().Publish(new ViewLetterEventArgs(ViewMode.Edit, null, _selectedConnection));
		}

		private void SetupConnections()
		{
			if (_reportingCompany.IsNotNull())
			{
				// The repository query runs inside a scope opened with the dirty database option,
				// and the scope is disposed once the list is built.
				using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.UseDirtyDb))
				{
					Connections = _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam
					{
						CompanyIdentifier = _reportingCompany.Identifier,
						IsAvailable = true
					}).ToList();
				}

				// Exactly one available connection is selected automatically, enabling confirm at
				// once. With none or several, the previous selection is left unchanged.
				if (Connections.Count() == 1) SelectedConnection = _connections.First();
			}
		}

		protected IRegionManager _regionManager;

		protected IPfrDalFacade _dalFacade;

		protected IPfrUoWService _uowService;

		protected IPfrModuleEnvironment _moduleEnvironment;

		protected IEventAggregator _eventAggregator;

		protected IEnumerable<IConnection> _connections;

		protected IConnection _selectedConnection;

		protected ICompany _reportingCompany;

		/// <summary>
		/// Kept so OnNavigatedFrom can unregister the command registered in OnNavigatedTo.
		/// </summary>
		private IGlobalCommands _globalCommands;
	}
}
