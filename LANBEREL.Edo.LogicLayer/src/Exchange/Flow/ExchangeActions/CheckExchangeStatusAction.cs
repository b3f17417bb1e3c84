/*
 * Marks the exchange stored in the action environment under TargetExchange as finished, with a
 * local-time FinishDate, once every related transaction is Delivered or Sent; in any other case
 * the exchange is left unchanged.
 */
#region

using System;
using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;


#endregion

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions {
    /// <summary>
    /// Проверка статуса обмена и завершение, если все транзакции обмена завершены
    /// </summary>
    internal class CheckExchangeStatusAction : ProcessAction {
        /// <summary>
        /// Выполнить действие
        /// </summary>
        /// <param name="context">Контекст действия</param>
        public override void Execute(ActionContext context) {
            var currentExchange = context.Environment.GetData<IDocumentExchange>(
                ExchangeActionsContextParams.TargetExchange
                    .ToStringValue());

            // With no target exchange in the environment there is nothing to check, so the action
            // ends quietly.
            if (currentExchange == null) {
                return;
            }

            // All returns true on an empty list, so an exchange with no transactions also
            // finishes. Sent plus Delivered finishes it, while a single Created transaction keeps
            // it open.
            if (currentExchange.RelatedTransactions.All(
                 t =>
                 t.Status == TransactionStatus.Delivered ||
                 t.Status == TransactionStatus.Sent)) {
                currentExchange.Status = DocumentExchangeStatus.Finished;
                currentExchange.FinishDate = DateTime.Now;
            }
        }
    }
}
