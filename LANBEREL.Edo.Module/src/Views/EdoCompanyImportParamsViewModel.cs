/*
 * Offers candidate EDO connections for a company and saves the one the user picks. Initialize
 * clears the list. Only when the company has no stored connection does it ask the info service for
 * abonents found by the CEO certificate thumbprint, building one unsaved connection per abonent.
 * Each save runs in a read-write unit-of-work scope that is then committed, after which the list
 * is cleared and SyncCompletedEvent announces the company. Changes to Routes go through the
 * dispatcher service onto the UI thread.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Common;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
	internal class EdoCompanyImportParamsViewModel : WithCommandsViewModel, IEdoCompanyImportParamsViewModel
	{
		protected readonly IWcfFactory _wcfFactory;
		protected readonly IEdoSettingsService _settings;
		protected readonly IEdoDalFacade _dalFacade;
		protected readonly IEdoUoWService _uowService;
		protected readonly IEventAggregator _eventAggregator;
		protected readonly IDispatcherService _dispatcherService;

		public ObservableCollection<IConnection> Routes { get; } = new ObservableCollection<IConnection>();

		public EdoCompanyImportParamsViewModel(IWcfFactory wcfFactory, IEdoSettingsService settings, IEdoDalFacade dalFacade, IEdoUoWService uowService,
			IEventAggregator eventAggregator, IDispatcherService dispatcherService)
		{
			_wcfFactory = wcfFactory;
			_settings = settings;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_eventAggregator = eventAggregator;
			_dispatcherService = dispatcherService;
			ConfigureCommands();
		}

		public int RoutesCount => Routes.Count;

		public void Initialize(ICompany company)
		{
			using (_uowService.GetReadonlyScope())
			{
				// The existence query runs inside the read-only scope opened above. The list is
				// cleared before the early return, so a company that already has a connection
				// shows no candidates.
				var hasConnection = _dalFacade.Repositories.ConnectionRepository.QueryExists(new EdoConnectionQueryParam()
				{
					CompanyIdentifiers = new[] {company.Identifier}
				});

				_dispatcherService.ExecuteInUIThread(() => Routes.Clear());

				if (hasConnection)
					return;
				using (var proxy = _wcfFactory.CreateInfoServiceProxy(_settings.EDOServerHost, _settings.EDOServerPort, _settings.EDOServerAlternativeHost, _settings.EDOServerAlternativePort))
				{
					// The search call runs on the calling thread and returns its result directly;
					// only building the connections and filling Routes are handed to the UI
					// thread.
					var searchResult = proxy.Proxy.SearchEdoAbonentByCert(company.CeoCertificateThumbprint);
					_dispatcherService.ExecuteInUIThread(() =>
					{
						foreach (var abonent in searchResult.Abonents.ToArray())
						{
							// Each abonent becomes a new connection bound to the company, carrying
							// the abonent's email and identifier; none of these is saved at this
							// point.
							var edoConnection = _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(company).Done();
							edoConnection.Email = abonent.Email;
							edoConnection.AbonentIdentifier = abonent.AbonentIdentifier;
							Routes.Add(edoConnection);
						}
					});
				}
			}
		}

		public void AddAll()
		{
			if (Routes.Any())
			{
				using (var scope = _uowService.GetReadWriteScope(false))
				{
					// Only the first listed candidate is saved, even when several routes are
					// shown; a non-empty list is checked again on the UI thread before the event
					// is published.
					_dalFacade.Repositories.ConnectionRepository.Save(Routes.First());
					scope.Commit();
				}
			}
			_dispatcherService.ExecuteInUIThread(() =>
			{
				if (Routes.Any())
					_eventAggregator.GetEvent<SyncCompletedEvent>().Publish(Routes.First().Company);
				Routes.Clear();
			});
		}

		private void ConfigureCommands()
		{
			Commands["AddCommand"] = new DelegateCommand<IConnection>(HandleAdd);
		}

		private void HandleAdd(IConnection route)
		{
			// Saves the chosen route, then clears every remaining candidate and raises the change
			// of RoutesCount so bound views refresh the count.
			using (var scope = _uowService.GetReadWriteScope(false))
			{
				_dalFacade.Repositories.ConnectionRepository.Save(route);
				scope.Commit();
			}

			_dispatcherService.ExecuteInUIThread(() =>
			{
				Routes.Clear();
				_eventAggregator.GetEvent<SyncCompletedEvent>().Publish(route.Company);
				RaisePropertyChanged(() => RoutesCount);
			});
		}
	}
}
