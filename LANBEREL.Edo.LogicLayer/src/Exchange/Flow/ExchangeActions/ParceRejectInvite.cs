/*
 * Handles the rejection of an invitation. CreateDocument stores the main content as a
 * SellerTitleToBuyerStatement document named description.xml. ModifyExchange removes every
 * still-Created SendInvite transaction from the exchange. After the base processing, Execute marks
 * the contracting party's route for the current connection as InviteRejected and saves the party.
 */
namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    using System;
    using System.Linq;
    using Edo.DAL.Entities;
    using Edo.DAL.Enums;
    using Edo.Repository.ExchangeFlow.ExchangeActions;
    using Edo.Repository.Enums;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Extensions.EnumExtensions;

    public class ParceRejectInvite : ParceDocument
    {
        #region Class Methods (3)

        public override void Execute(ActionContext context)
        {
            base.Execute(context);
            // First throws if the party has no route for this connection. This action never adds a
            // route, unlike ParceInvite.
            _targetExchange.TargetContractingParty.Routes.First(r => r.ConnectionIdentifier == _targetConn.Identifier).State = ContractorRouteState.InviteRejected;
            _contractorRep.Save(_targetExchange.TargetContractingParty);
        }

        protected override IDocument CreateDocument(byte[] mainDocContent)
        {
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

        protected override void ModifyExchange(IDocument mainDocument)
        {
            base.ModifyExchange(mainDocument);
            // Every Created SendInvite transaction is removed, not just the first one. SendInvite
            // transactions in other states and all other types stay.
            var sendInviteTransactions = _targetExchange.RelatedTransactions.Where(t => t.Status == TransactionStatus.Created && t.Type == TransactionType.SendInvite).ToArray();
            // The result is materialized with ToArray, so RelatedTransactions holds a fixed array
            // instead of a query over the previous list.
            _targetExchange.RelatedTransactions = _targetExchange.RelatedTransactions.Except(sendInviteTransactions).ToArray();
        }

        #endregion
    }

}
