/*
 * Handles an incoming invitation. CreateDocument stores the main content as a
 * SellerTitleToBuyerStatement document with the fixed name description.xml. After the base
 * processing, Execute makes sure the contracting party has a route for the current connection. A
 * route in state InviteRejected is reset to NotRequested and a missing route is added as
 * NotRequested. In both cases the party is saved. A route in any other state is left unchanged and
 * the party is not saved.
 */
namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    using System.Linq;
    using Edo.DAL.Entities;
    using Edo.DAL.Enums;
    using Edo.Repository.ExchangeFlow.ExchangeActions;
    using Edo.Repository.Enums;
    using System;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Extensions.EnumExtensions;

    public class ParceInvite : ParceDocument
    {
        #region Class Methods (2)

            protected override IDocument CreateDocument(byte[] mainDocContent)
        {
            // Uses the document repository from the DAL facade instead of the _docRep field used
            // by most other parsers here.
            var sellerTitleToBuyerStatement = _dalFacade.Repositories.DocumentRepository.CreateNew()
                                                        .Configure("description.xml", "description.xml", DocumentType.SellerTitleToBuyerStatement.ToDescription(),DateTime.UtcNow, DocumentType.SellerTitleToBuyerStatement, false)
                                                        .AssociateWithConnection(_targetConn)
                                                        .AssociateWithContractingParty(_targetExchange.TargetContractingParty)
                                                        .AssociateMessage(_targetMessage)
                                                        .AssociateWithTransaction(_targetTransaction)
                                                        .Done();
            // The content is cleared before writing, so only the given bytes remain.
            sellerTitleToBuyerStatement.ClearContent();
            sellerTitleToBuyerStatement.Content.WriteData(mainDocContent);
            return sellerTitleToBuyerStatement;
        }

        public override void Execute(ActionContext context)
        {
            base.Execute(context);
            // If several routes share the connection identifier, only the first one is checked and
            // reset.
            var route = _targetExchange.TargetContractingParty.Routes.FirstOrDefault(r => r.ConnectionIdentifier == _targetConn.Identifier);
            if (route != null && route.State == ContractorRouteState.InviteRejected)
            {
                route.State = ContractorRouteState.NotRequested;
                _contractorRep.Save(_targetExchange.TargetContractingParty);
            }
            else if (route == null)
            {
                // A new route starts in NotRequested, the same state a rejected route is reset to.
                _targetExchange.TargetContractingParty.AddRoute(_targetConn.Identifier, ContractorRouteState.NotRequested);
                _contractorRep.Save(_targetExchange.TargetContractingParty);
            }
        }

        #endregion
    }

}
