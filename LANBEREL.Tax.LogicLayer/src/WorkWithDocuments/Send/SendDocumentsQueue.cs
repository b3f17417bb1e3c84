/*
 * Runs queued send actions in order against one shared document collection, so each action sees
 * the removals made by the actions before it.
 */
using LANBEREL.Repository;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.LogicLayer.Entities;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Send
{
    /// <summary>
    /// Очередь подготовки документов к отправке
    /// </summary>
    internal sealed class SendDocumentsQueue : ISendDocumentsAction
    {
        private readonly Queue<ISendDocumentsAction> _actions = new Queue<ISendDocumentsAction>();

        public OperationStatus Execute(IProgressReport progress, ICollection<IDocumentWithSign> docsToSend)
        {
            // Actions are dequeued as they run, so the queue is used up. On the first failure the
            // remaining actions stay queued and that failure is returned.
            while (_actions.Any())
            {
                var actionResult = _actions.Dequeue().Execute(progress, docsToSend);
                if (!actionResult.IsSuccess)
                {
                    return actionResult;
                }
            }

            return OperationStatus.Success;
        }

        public void Enqueue(ISendDocumentsAction action)
        {
            _actions.Enqueue(action);
        }
    }
}
