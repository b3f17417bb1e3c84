/*
 * Lists the tax routes that the info service finds for a company's CEO certificate and that the
 * company's stored connection lacks, and lets the user attach them one at a time or all at once.
 * Initialize loads or builds the connection held in _connection and fills Routes. AddAll and the
 * AddCommand handler then add routes to that same connection, save it and publish
 * SyncCompletedEvent, so Initialize must run before either of them.
 */
using TORDALOR.Utility.Misc;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.Module.Views
{
	internal class TaxCompanyImportParamsViewModel: WithCommandsViewModel, ITaxCompanyImportParamsViewModel
	{
		protected readonly IWcfFactory _wcfFactory;
		protected readonly ITaxSettingsService _settings;
		protected readonly ITaxDalFacade _dalFacade;
		protected readonly ITaxUoWService _uowService;
		protected readonly IEventAggregator _eventAggregator;
		protected readonly IDispatcherService _dispatcherService;
		/// <summary>
		/// Shared state: Initialize sets it, and AddAll and HandleAdd then add routes to it and
		/// save it.
		/// </summary>
		protected IConnection _connection;

		public TaxCompanyImportParamsViewModel(IWcfFactory wcfFactory, ITaxSettingsService settings
			, ITaxDalFacade dalFacade, ITaxUoWService uowService, IEventAggregator eventAggregator
			, IDispatcherService dispatcherService)
		{
			_wcfFactory = wcfFactory;
			_settings = settings;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_eventAggregator = eventAggregator;
			_dispatcherService = dispatcherService;
			ConfigureCommands();
		}

		public ObservableCollection<ImportRouteAdapter> Routes { get; } = new ObservableCollection<ImportRouteAdapter>();

		/// <summary>
		/// Computed from Routes, so views see a new value only when RaisePropertyChanged is raised
		/// for it, as HandleAdd does.
		/// </summary>
		public int RoutesCount => Routes.Count;

		public void Initialize(ICompany company)
		{
			using (var service = _wcfFactory.CreateInfoServiceProxy())
			{
				var searchResult = service.Proxy.SearchTaxAbonentByCert(company.CeoCertificateThumbprint);
				using (_uowService.GetReadonlyScope())
				{
					_connection = _dalFacade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam
					{
						CompanyIdentifier = company.Identifier,
					}).FirstOrDefault();
					// A connection is built only when none is stored for the company and the
					// search found at least one abonent. It takes the first abonent's email and
					// identifier and is not saved here, only later by AddAll or HandleAdd.
					if (_connection == null && searchResult.Abonents != null && searchResult.Abonents.Any())
					{
						var abonent = searchResult.Abonents.First();
						_connection = _dalFacade.Repositories.ConnectionRepository.CreateNew()
							.ForCompany(company).Done();
						_connection.Email = abonent.Email;
						_connection.Order693Guid = abonent.AbonentIdentifier;
						_connection.IsCeo = true;
					}
				}
				_dispatcherService.ExecuteInUIThread(() =>
				{
					Routes.Clear();
					// Routes from every abonent are flattened into one sequence before filtering.
					var removed = (searchResult.Abonents ?? Enumerable.Empty<TaxAbonentInfo>()).SelectMany(a => a.Routes);
					// A route is skipped if the connection already has it or it is already listed.
					// Null and empty KPP compare equal, so routes (7701, null) and (7701, "")
					// yield a single entry.
					foreach (var route in removed.ToArray())
						if (
							_connection.Routes.Any(
								cr => cr.TaxCode == route.TaxCode && cr.KppString.EmptyIfNull() == route.Kpp.EmptyIfNull()) ||
							Routes.Any(
								cr => cr.TaxCode == route.TaxCode && cr.Kpp.EmptyIfNull() == route.Kpp.EmptyIfNull())) { }
						else
						{
							Routes.Add(new ImportRouteAdapter {Kpp = route.Kpp, TaxCode = route.TaxCode});
						}
				});
			}
		}

		public void AddAll()
		{
			// Iterates a copy of the list, and the list itself is cleared afterwards on the UI
			// thread.
			foreach (var route in Routes.ToArray())
				_connection.AddRoute(route.Kpp, route.TaxCode);
			using (var scope = _uowService.GetReadWriteScope())
			{
				_dalFacade.Repositories.ConnectionRepository.Save(_connection);
				scope.Commit();
			}
			_dispatcherService.ExecuteInUIThread(() =>
			{
				Routes.Clear();
				_eventAggregator.GetEvent<SyncCompletedEvent>().Publish(_connection.Company);
			});
		}

		private void ConfigureCommands()
		{
			Commands["AddCommand"] = new DelegateCommand<ImportRouteAdapter>(HandleAdd);
		}

		private void HandleAdd(ImportRouteAdapter route)
		{
			using (var scope = _uowService.GetReadWriteScope())
			{
				_connection.AddRoute(route.Kpp, route.TaxCode);
				_dalFacade.Repositories.ConnectionRepository.Save(_connection);
				scope.Commit();
			}
			_dispatcherService.ExecuteInUIThread(() =>
			{
				Routes.Remove(route);
				_eventAggregator.GetEvent<SyncCompletedEvent>().Publish(_connection.Company);
				// RoutesCount is derived, so its change must be announced by hand after the
				// removal.
				RaisePropertyChanged(() => RoutesCount);
			});
		}
	}
}
