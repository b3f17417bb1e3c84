using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Fsgs.DAL.Builders
{
    /// <summary>
    /// Представляет строитель объектов запросов на обработку.
    /// </summary>
    public class ProcessingItemBuilder : BaseEntityBuilder<IProcessingQueueItem>, IProcessingQueueItemBuilder
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ProcessingItemBuilder"/>.
        /// </summary>
        /// <param name="item">Обрабатываемый элемент очереди.</param>
        public ProcessingItemBuilder(IProcessingQueueItem item) : base(item)
        {
        }
    }
}
