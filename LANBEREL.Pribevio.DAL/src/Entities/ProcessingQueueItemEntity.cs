namespace LANBEREL.Pribevio.DAL.Entities
{
    /// <summary>
    /// Элемент очереди обработки
    /// </summary>
    public class ProcessingQueueItemEntity : AbstractProcessingQueueItem
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <see cref="ProcessingQueueItemEntity"/>.
        /// </summary>
        public ProcessingQueueItemEntity()
            : base(a => { })
        {
        }
        
        /// <summary>
        /// Gets a value indicating whether было ли изменено содержимое
        /// </summary>
        public override bool IsContentChanged
        {
            get
            {
                // The fill action is a no-op, so there is no loaded state to compare with. Content
                // always counts as changed, even when it is empty.
                return true;
            }
        }
    }
}
