/*
 * Include set for processing queue items with one member, which returns a new generic content
 * include on each read.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.DAL.Includes;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.DAL.Includes
{
    internal class ProcessingQueueItemIncludesSet : IProcessingQueueItemIncludesSet
    {
        #region IProcessingQueueItemIncludesSet Members

        public IInclude<IProcessingQueueItem> LoadContent
        {
            get { return new IncludeContent<IProcessingQueueItem>();}
        }

        #endregion
    }
}
