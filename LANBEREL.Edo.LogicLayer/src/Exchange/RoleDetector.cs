/*
 * Gives the counterparty's role in an exchange. The result depends only on whether the contractor
 * service treats the target party as an inner contractor.
 */
using LANBEREL.Edo.DAL.Entities;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.LogicLayer.Services;

namespace LANBEREL.Edo.LogicLayer.Exchange
{
    public class RoleDetector:IRoleDetector
    {
        private readonly IEventAggregator _eventAggregator;

        private readonly ICounterAgentWcfService _contractorsService;

        public RoleDetector(IEventAggregator eventAggregator,ICounterAgentWcfService contractorsService)
        {
            _eventAggregator = eventAggregator;

            _contractorsService = contractorsService;
        }

        public ParticipantRole GetContractorRole(IDocumentExchange exchange)
        {
            // Parties outside the inner contractor set are OutSideSeller. All others are Seller.
            if (!_contractorsService.IsInnerContractor(exchange.TargetContractingParty))
                return ParticipantRole.OutSideSeller;

            return ParticipantRole.Seller;
        }
    }
}
