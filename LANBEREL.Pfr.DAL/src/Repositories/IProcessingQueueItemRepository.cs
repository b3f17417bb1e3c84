using System.Collections.Generic;
using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pfr.DAL.Repositories
{
    /// <summary>
    /// Репозиторий элементов очереди обработки
    /// </summary>
    public interface IProcessingQueueItemRepository
        : IQueryObjectRepository<IProcessingQueueItem, IProcessingQueueItemBuilder, PfrProcessingItemQueryParam>
    {
        /// <summary>
        /// Метод для получения информации о количестве документов по соединениям
        /// </summary>
        IEnumerable<PfrConnectionItemsCountInfo> GetItemsCountByConnections(PfrProcessingItemQueryParam query);
    }
}
