using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pribevio.DAL.Repositories
{
    /// <summary>
    /// Репозиторий элементов очереди обработки документов
    /// </summary>
    public interface IProcessingQueueItemRepository
        : IQueryObjectRepository<IProcessingQueueItem, IProcessingQueueItemBuilder, PribevioProcessingItemQueryParam>
    {
    }
}
