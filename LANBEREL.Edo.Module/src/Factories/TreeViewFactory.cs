/*
 * Creates the EDO tree view for a company. It looks up the company's connection in a read-only
 * scope, then resolves the view from the Unity container and gives its view model that connection.
 */
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.Module.Views;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Unity;

namespace LANBEREL.Edo.Module.Factories
{
    /// <summary>
    /// Builds the EDO navigation tree of a company, bound to the company's EDO connection.
    /// </summary>
    public class TreeViewFactory : ITreeViewFactory
    {
        private readonly IUnityContainer _container;
        private readonly IEdoDalFacade _dalFacade;
        private readonly IEdoUoWService _uowService;

        public TreeViewFactory(IUnityContainer container, IEdoDalFacade dalFacade, IEdoUoWService uowService)
        {
            _container = container;
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        public EdoTreeView Create(ICompany company)
        {
            DAL.Entities.IConnection connection;
            using (_uowService.GetReadonlyScope())
            {
                // Unlike the connection queries in the event handlers, this one does not filter on
                // availability; the first connection returned is taken.
                connection = _dalFacade.Repositories.ConnectionRepository
                    .Query(new EdoConnectionQueryParam { CompanyIdentifiers = new[] { company.Identifier } })
                    .FirstOrDefault();
            }
            // A company with no connection gets no tree, so callers receive null and must handle
            // it.
            if (connection == null)
                return null;

            // The connection entity is used after the scope that loaded it has been disposed.
            var view = _container.Resolve<EdoTreeView>();
            view.ViewModel.Connection = connection;
            return view;
        }
    }
}
