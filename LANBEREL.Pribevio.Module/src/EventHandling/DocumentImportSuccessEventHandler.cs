/*
 * Reacts to a successful import of a Pribevio document by asking for the tree counters of the
 * document's company to be recalculated. Handle loads the formed document by the identifier that
 * its import activity reports. It follows the document's related connection to that connection's
 * company. It then publishes RecalcTreeCounters with that company through the event aggregator. If
 * either lookup finds nothing, Handle returns without publishing.
 */
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Pribevio.Module.EventHandling
{
    /// <summary>
    /// Обработчик события DocumentImportSuccessEvent
    /// </summary>
    public class DocumentImportSuccessEventHandler : IPracticesEventHandler<DocumentImportSuccessEvent>
    {
        private IEventAggregator _eventAggregator;

        private IPribevioUoWService _uowService;

        private IPribevioDalFacade _dalFacade;

        public DocumentImportSuccessEventHandler(
            IEventAggregator eventAggregator, IPribevioUoWService uowService, IPribevioDalFacade dalFacade)
        {
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalFacade;

        }

        /// <summary>
        /// Обрабатывает событие
        /// </summary>
        /// <param name="parameter"></param>
        public void Handle(DocumentImportSuccessEvent parameter)
        {
            // Imports that name no module, or another module, are ignored; only Pribevio documents
            // trigger a recount.
            if (parameter.ImportedDocInfo.Module.HasValue)
                if (parameter.ImportedDocInfo.Module.Value == ModuleType.Pribevio)
                    using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                    {
                        var repository = _dalFacade.Repositories.DocumentRepository;

                        // TakeCount 1 limits the query to one row, since the identifier picks out
                        // a single document.
                        var parametr = new PribevioDocumentQueryParam()
                        {
                            TakeCount = 1,
                            Identifier = parameter.ImportedDocInfo.ImportActivity.GetFormedDocumentIdentifier().ToString()
                        };
                        IDocument document = repository.Query(parametr).FirstOrDefault() ;

                        if (document == null)
                            return;

                        // The connection is looked up by the identifier stored on the document,
                        // passed as a string like the document query.
                        var connectionQueryParam = new PribevioConnectionQueryParam()
                        {
                            Identifier = document.RelatedConnectionIdentifier.ToString()
                        };


                        var connection = _dalFacade.Repositories.ConnectionRepository.Query(connectionQueryParam).FirstOrDefault();

                        if (connection == null)
                            return;

                        // Publishing happens inside the unit-of-work scope, so subscribers that
                        // run on the publisher's thread finish before the scope is disposed.
                        _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(connection.Company);
                    } 
        }
    }
}
