/*
 * Processes processing queue items, either one at a time or as a sequence, reporting progress
 * through the supplied IProgressReport.
 */
using System.Collections.Generic;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem
{
    public interface IMessageHandleService
    {
        void HandleProcessingItems(IProcessingQueueItem item, IProgressReport progressNotifier);

        void HandleProcessingItems(IEnumerable<IProcessingQueueItem> items, IProgressReport progressNotifier);
    }
}
