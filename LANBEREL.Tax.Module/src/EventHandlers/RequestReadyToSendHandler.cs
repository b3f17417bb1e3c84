/*
 * Tells a caller whether any tax document is ready to send. Handle calls HasReadyToSend and marks
 * the argument only on a positive answer. HasReadyToSend works inside a unit-of-work scope: it
 * gets the identifiers of available connections, then counts ready-to-send documents in batches of
 * those identifiers. RaiseReadyToSendChanged publishes a ReadyToSendChangedEvent through the event
 * aggregator.
 */
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Events.Args;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Utility.Prism;
using System.Linq;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Tax.Module.EventHandlers
{
    class RequestReadyToSendHandler : IPracticesEventHandler<RequestReadyToSendEventArg>
    {
        protected ITaxDalFacade _dalFacade;
        protected ITaxUoWService _uowService;
        protected IEventAggregator _eventAggregator;

        public RequestReadyToSendHandler(ITaxDalFacade dalFacade, ITaxUoWService uowService, IEventAggregator eventAggregator)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
        }

        public void Handle(RequestReadyToSendEventArg arg)
        {
            // The argument is only ever set, never cleared, so a negative answer leaves it as it
            // was.
            if (HasReadyToSend())
                arg.SetHasReadyToSend();
        }

        public void RaiseReadyToSendChanged()
        {
            // The event is published with a null payload.
            _eventAggregator.GetEvent<ReadyToSendChangedEvent>().Publish(null);
        }

        private bool HasReadyToSend()
        {
            using (_uowService.GetScope())
            {
                var availableConnIds = _dalFacade.Repositories.ConnectionRepository.GetAvailableConnectionsIdentifiers().ToList();
                // With no available connections, false is returned before any document query.
                if (!availableConnIds.Any())
                    return false;

                int itemsCountPerQuery = 2000;
                int itemsAlreadySelect = 0;

                do
                {
                    // The filter asks for documents that are ready to send and are not XML
                    // queries, accepted letters or requirements.
                    var param = new DAL.TaxDocumentQueryParam
                    {
                        IsXmlQuery = false,
                        IsAcceptedLetter = false,
                        IsRequirement = false,
                        IsReadyToSend = true,
                    };

                    param.RelatedConnectionsIdentifiers = availableConnIds
                        .Skip(itemsAlreadySelect)
                        .Take(itemsCountPerQuery)
                        .ToList();

                    // The search stops at the first batch with a match. For 4500 connections with
                    // a match only in the second batch of 2000, two queries run.
                    if (_dalFacade.Repositories.DocumentRepository.QueryCount(param) > 0)
                        return true;

                    itemsAlreadySelect += param.RelatedConnectionsIdentifiers.Count;
                }
                while (itemsAlreadySelect < availableConnIds.Count);

                return false;
            }
        }
    }
}
