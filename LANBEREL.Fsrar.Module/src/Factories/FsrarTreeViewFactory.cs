/*
 * Creates the navigation tree view for a company. It loads the company's connections inside a
 * read-uncommitted scope and returns null when there are none. Otherwise it builds a new tree view
 * model from the factory's own dependencies, initializes it with the company and the loaded
 * connections, and wraps it in a new view. Each call produces a fresh view model and view, so
 * nothing is shared between trees.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Fsrar.LogicLayer.ReportingStatistic;
using LANBEREL.Fsrar.Module.Views;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsrar.Module.Factories
{
    class FsrarTreeViewFactory: IFsrarTreeViewFactory
    {
        private IEventAggregator _eventAggregator;
        private IRegionManager _regionManager;
        private IFsrarDalFacade _dalFacade;
        private IFsrarUoWService _uowService;
        private IFsrarReportingStatisticRepository _reportingStatistic;
        private IErrorsHandlerService _errorsHandlerService;
        
        public FsrarTreeViewFactory(IEventAggregator eventAggregator,
            IRegionManager regionManager, IFsrarDalFacade dalFacade,
            IFsrarUoWService uowService, IFsrarReportingStatisticRepository reportingStatistic,
            IErrorsHandlerService errorsHandlerService)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _reportingStatistic = reportingStatistic;
            _errorsHandlerService = errorsHandlerService;
        }

        public FsrarTreeView Create(ICompany company)
        {
            IEnumerable<IConnection> availableConnections;
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadUncommitted))
            {
                // ToList runs the query while the scope is still open, so the connections are
                // fully loaded before the scope is disposed.
                availableConnections = _dalFacade.Repositories.ConnectionRepository.Query(new FsrarConnectionQueryParam
                {
                    CompanyIdentifier = company.Identifier
                }).ToList();
            }

            // Returning null instead of an empty tree means callers must check for a company with
            // no connections.
            if (availableConnections.Count() <= 0)
            {
                return null;
            }

            FsrarTreeViewModel treeViewModel = new FsrarTreeViewModel(_eventAggregator, _regionManager,
                _dalFacade, _uowService, _reportingStatistic, _errorsHandlerService);
            ((IFsrarTreeViewModel)treeViewModel).Initialize(company, availableConnections);
            return new FsrarTreeView(treeViewModel);
        }
    }
}
