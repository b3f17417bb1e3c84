/*
 * Processing queue item repository on the shared query-object base that adds only a per-connection
 * count query returning FsgsRouteCountInfo items.
 */
using System.Collections.Generic;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.UnitOfWork;
using LANBEREL.Fsgs.DAL.Entities;

namespace LANBEREL.Fsgs.DAL.Repositories
{
    public interface IProcessingQueueItemRepository :
        IQueryObjectRepository<IProcessingQueueItem, IProcessingQueueItemBuilder, FsgsProcessingItemQueryParam>
    {
        IEnumerable<FsgsRouteCountInfo> GetCountByConnections(FsgsProcessingItemQueryParam query);
    }
}
