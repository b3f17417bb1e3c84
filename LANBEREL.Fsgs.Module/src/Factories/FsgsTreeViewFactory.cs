/*
 * Builds one company's report tree. It reads the grouping mode from settings, loads the company's
 * connections inside a read-only unit-of-work scope, and picks one of three view models. It then
 * initializes that model with the company and the loaded list and wraps it in its view. Only the
 * settings, DAL facade and unit-of-work services are used here directly; the other dependencies
 * are just forwarded to whichever view model is built. Each call creates a new model and view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.DictionaryRepository;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.Module.Views;
using LANBEREL.Utility.Extensions;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Infrastructure.Interface.Factory;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.Module.Factories
{
	/// <summary>
	/// Builds the company's report tree in the grouping chosen in the settings.
	/// </summary>
	internal class FsgsTreeViewFactory: IFsgsTreeViewFactory
	{
		private readonly IFsgsSettingsService _settingsService;
		private readonly IEventAggregator _eventAggregator;
		private readonly IRegionManager _regionManager;
		private readonly IFsgsDalFacade _dalFacade;
        private readonly IFsgsUoWService _uowService;
        private readonly IErrorsHandlerService _errorsHandlerService;
	    private readonly IFsgsReportingStatisticRepository _reportingStatistic;
        /// <summary>
        /// Forwarded only to the region-grouping view model; the other two modes do not receive it.
        /// </summary>
        private readonly ISerializableDictionaryService _dictionariesService;
        private readonly IErrorListViewFactory _errorsViewFactory;
        private readonly INotProcessedListViewFactory _notProcessedListViewFactory;

        /// <summary>
        /// Dependencies are stored as given, with no null checks, so a missing service fails only
        /// when a later Create call uses it.
        /// </summary>
        public FsgsTreeViewFactory(
			IFsgsSettingsService settingsService,
			IEventAggregator eventAggregator,
			IRegionManager regionManager,
            IFsgsDalFacade dalFacade,
            IFsgsUoWService uowService,
            IErrorsHandlerService errorsHandlerService,
            IFsgsReportingStatisticRepository reportingStatistic,
            ISerializableDictionaryService dictionariesService,
            IErrorListViewFactory viewFactory, INotProcessedListViewFactory notProcessedListViewFactory)
		{
			_settingsService = settingsService;
			_eventAggregator = eventAggregator;
			_regionManager = regionManager;
			_dalFacade = dalFacade;
            _uowService = uowService;
            _errorsHandlerService = errorsHandlerService;
            _reportingStatistic = reportingStatistic;
            _dictionariesService = dictionariesService;
		    // The parameter named viewFactory is the error-list view factory and is stored under
		    // that role.
		    _errorsViewFactory = viewFactory;
		    _notProcessedListViewFactory = notProcessedListViewFactory;
		}

       /// <summary>
       /// Returns null when the company has no connections. Otherwise it returns a freshly built
       /// view, or throws for an unrecognised mode. The mode is read before the query but only
       /// checked when connections exist, so a company with zero connections gets null even if the
       /// setting is invalid.
       /// </summary>
       public IConnectionTree Create(ICompany company)
		{
            // The stored integer is cast straight to TreeGroupMode. A value with no matching case
            // throws in the default branch below.
            var groupMode = (TreeGroupMode) _settingsService.GetSetting<int>("fsgs:TreeGroupMode");
            IEnumerable<IConnection> connections;

			// The read-only scope only covers loading the connections. ToList forces the query
			// inside the scope, because deferred enumeration after disposal would run outside it.
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Readonly))
			{
				// The query filters by a one-element array holding only this company's identifier.
				connections = _dalFacade.Repositories.ConnectionRepository.Query(new FsgsConnectionQueryParam()
                {
					CompanyIdentifiers = new Guid[] { company.Identifier }
				})
                .ToList();
			}

		    // A company with no connections gets no tree: null is returned, and no view model is
		    // built.
		    if (connections.Count() > 0)
		    {
		        switch (groupMode)
		        {
		            // None builds the ungrouped standard tree, using FsgsStandartTreeView rather
		            // than the shared group view.
		            case TreeGroupMode.None:

		                // Gets the same eight dependencies as the ByDepartment model, in the same
		                // order.
		                var model = new FsgsStandartTreeViewModel(
		                    _eventAggregator, 
		                    _regionManager,
		                    _dalFacade, 
		                    _uowService,
                            _errorsHandlerService,
                            _reportingStatistic,
                            _errorsViewFactory,
                            _notProcessedListViewFactory);
		                // Initialize gets the list that was already materialised, so it works on
		                // loaded data after the read-only scope has been disposed.
		                model.Initialize(company, connections);
		                return new FsgsStandartTreeView(model);
		            // ByRegion mode groups by region and is the only mode that also needs the
		            // dictionaries service.
		            case TreeGroupMode.ByRegion:

		                var regionGroupModel = new FsgsRegionGroupTreeViewModel(
		                    _eventAggregator, 
		                    _regionManager,
		                    _dalFacade, 
		                    _uowService,
                            _errorsHandlerService,
                            _reportingStatistic,
                            _dictionariesService,
                            _errorsViewFactory,
                            _notProcessedListViewFactory);
		                regionGroupModel.Initialize(company, connections);
		                return new FsgsGroupTreeView(regionGroupModel);
		            // ByDepartment mode shares FsgsGroupTreeView with region grouping; only the view
		            // model differs.
		            case TreeGroupMode.ByDepartment:

		                // Takes the same arguments as the None-mode model, without the
		                // dictionaries service.
		                var routesGroupModel = new FsgsRoutesGroupTreeViewModel(
		                    _eventAggregator, 
		                    _regionManager,
		                    _dalFacade, 
		                    _uowService,
                            _errorsHandlerService,
                            _reportingStatistic,
                            _errorsViewFactory,
                            _notProcessedListViewFactory);
		                // Initialized the same way as the other modes, with the company and the
		                // already-loaded connection list.
		                routesGroupModel.Initialize(company, connections);
		                return new FsgsGroupTreeView(routesGroupModel);
		            default:
		                // An integer with no named enum member formats as its number, so a stored
		                // value of 7 ends the message with 7.
		                throw new NotImplementedException("Неизвестный режим отображения дерева отчётности: " + groupMode);
		        }
		    }
            else
                return null;
        

		}
	}
}
