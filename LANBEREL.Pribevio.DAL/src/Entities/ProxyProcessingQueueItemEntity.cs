namespace LANBEREL.Pribevio.DAL.Entities
{
    using System;
    using System.IO;
    
    /// <summary>
    /// Элемент очереди обработки
    /// </summary>
    public class ProxyProcessingQueueItemEntity : AbstractProcessingQueueItem
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <see cref="ProxyProcessingQueueItemEntity"/>.
        /// </summary>
        public ProxyProcessingQueueItemEntity(Action<Stream> fillContent)
            : base(fillContent)
        {
        }
    }
}
