/*
 * Reacts to a successful document import by finding the stored tax document from the import's
 * formed identifier, following it to its route and then to that route's connection, and publishing
 * a tree-counter recalculation event for the connection. Both lookups run inside one unit-of-work
 * scope, and any lookup that finds nothing ends the handling without publishing.
 */
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.Module.Events;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Tax.Module.EventHandlers
{
    /// <summary>
    /// After a tax document was imported, the tree counters of its connection are recalculated.
    /// </summary>
    internal class DocumentImportSuccessEventHandler : IPracticesEventHandler<DocumentImportSuccessEvent>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;

        public DocumentImportSuccessEventHandler(IEventAggregator eventAggregator, ITaxUoWService uowService, ITaxDalFacade dalFacade)
        {
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalFacade;
        }

        public void Handle(DocumentImportSuccessEvent parameter)
        {
            // Imports that belong to other modules return here, before any scope is opened.
            if (parameter.ImportedDocInfo.Module != ModuleType.Tax)
                return;

            // The scope covers both queries and the publish, so the recalculation event is raised
            // while the scope is still open.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
            {
                var identifier = parameter.ImportedDocInfo.ImportActivity.GetFormedDocumentIdentifier().ToString();
                // The route include loads RelatedRoute together with the document, and only the
                // first match is used.
                var document = _dalFacade.Repositories.DocumentRepository
                    .Query(new TaxDocumentQueryParam { TakeCount = 1, Identifiers = new[] { identifier } }, _dalFacade.Includes.DocumentIncludes.IncludeRoute)
                    .FirstOrDefault();
                if (document == null || document.RelatedRoute == null)
                    return;

                var connection = _dalFacade.Repositories.ConnectionRepository
                    .Query(new ConnectionQueryParam { RouteIdentifier = document.RelatedRoute.Identifier.ToString() })
                    .FirstOrDefault();
                if (connection == null)
                    return;

                _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(connection);
            }
        }
    }
}
