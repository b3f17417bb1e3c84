using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Fsgs.DAL.Builders
{
    /// <summary>
    /// Представляет интерфейс строителя объектов запросов на обработку.
    /// </summary>
    public interface IProcessingQueueItemBuilder : IEntityBuilder<IProcessingQueueItem>
    {
    }
}
