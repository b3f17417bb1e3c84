/*
 * Loads a company's connections in a unit of work. When there are any, it builds a fresh tree view
 * model from them and wraps it in the module's tree view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.Module.Views;
using IConnection = LANBEREL.Pribevio.DAL.Entities.IConnection;

namespace LANBEREL.Pribevio.Module
{
    /// <summary>
    /// Builds the fund tree node of a company; null when the company has no connection.
    /// </summary>
    internal class TreeFactory : ITreeFactory
    {
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IPribevioUoWService _uowService;
        private readonly Func<IPribevioTreeViewModel> _getTreeViewModel;

        public TreeFactory(IPribevioDalFacade dalFacade, IPribevioUoWService uowService, Func<IPribevioTreeViewModel> getTreeViewModel)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _getTreeViewModel = getTreeViewModel;
        }

        public IConnectionTree Create(ICompany company)
        {
            List<IConnection> connections;
            using (_uowService.GetScope())
            {
                // ToList runs the query while the scope is still open; only the materialized list
                // is used afterwards.
                connections = _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam
                {
                    CompanyIdentifier = company.Identifier
                }).ToList();
            }
            if (!connections.Any())
            {
                // Null tells the caller to show no fund node for a company without connections.
                return null;
            }
            // Each tree gets its own view model.
            var viewModel = _getTreeViewModel();
            // The model gets the company and the full connection list before the view wraps it.
            viewModel.SetupViewModel(company, connections);
            return new PribevioTreeView(viewModel);
        }
    }
}
