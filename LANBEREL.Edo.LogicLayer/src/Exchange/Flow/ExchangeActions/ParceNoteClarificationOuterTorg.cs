/*
 * Extends the exchange changes of ParceNoteClarification by also removing seller and buyer title
 * requests that have not been delivered.
 */
using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    /// <summary>
    /// Действие разбора входящего документа "Уведомление об уточнении информации о дате документа".
    /// </summary>
    public class ParceNoteClarificationOuterTorg : ParceNoteClarification
    {
        protected override void ModifyExchange(IDocument mainDocument)
        {
            base.ModifyExchange(mainDocument);
            // Requests already Delivered stay in the exchange; any other status, such as Awaiting,
            // is removed.
            var transactions = _targetExchange.RelatedTransactions.Where(
                t => (t.Type == TransactionType.ЗапросТитулаПродавца || t.Type == TransactionType.ЗапросТитулаПокупателя)
                    && t.Status != TransactionStatus.Delivered).ToArray();
            _targetExchange.RelatedTransactions = _targetExchange.RelatedTransactions.Except(transactions).ToArray();
        }

    }
}
