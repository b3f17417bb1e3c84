/*
 * Builds the CalviNia navigation tree view for a company. It loads the company's connections
 * inside a unit-of-work scope, and if any exist, it fills a freshly produced tree view model with
 * the company and connections and wraps it in a view.
 */
namespace LANBEREL.CalviNia.Module
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Microsoft.Practices.Prism.Regions;

    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.CalviNia.DAL;
    using LANBEREL.CalviNia.DAL.Entities;
    using LANBEREL.CalviNia.DAL.QueryObjects;
    using LANBEREL.CalviNia.Module.Views;

    internal class TreeFactory : ITreeFactory
    {
        private readonly Func<ICalviNiaTreeViewModel> _getCalviNiaTreeViewModel;

        private readonly ICalviNiaUoWService _uowService;

        private readonly ICalviNiaDalFacade _dalFacade;

        public TreeFactory(ICalviNiaDalFacade dalFacade, ICalviNiaUoWService uowService, Func<ICalviNiaTreeViewModel> getCalviNiaTreeViewModel)
        {
            this._getCalviNiaTreeViewModel = getCalviNiaTreeViewModel;
            this._uowService = uowService;
            this._dalFacade = dalFacade;
        }

        public CalviNiaTreeView Create(ICompany company)
        {
            var connections = new List<IConnection>();
            var queryParam = new CalviNiaConnectionQueryParam { CompanyIdentifier = company.Identifier };
            // ToList runs the query inside the scope, so reading the connections finishes before
            // the scope is disposed.
            using (this._uowService.GetScope())
            {
                connections = this._dalFacade.Repositories.ConnectionRepository.Query(queryParam).ToList();
            }

            // A company with no connections gets null instead of a view. This query sets only
            // CompanyIdentifier, unlike the module's check, which also sets IsAvailable.
            if (connections.Count() <= 0)
            {
                return null;
            }

            var viewModel = this._getCalviNiaTreeViewModel();
            viewModel.SetupViewModel(company, connections);
            return new CalviNiaTreeView(viewModel);
        }
    }
}
