namespace LANBEREL.Pribevio.DAL.Entities
{
    using System;
    using System.IO;
    using LANBEREL.Pribevio.DAL.Enums;
    using LANBEREL.Repository.DAL.Entities;

    /// <summary>
    /// Обработка сущность элемента очереди
    /// </summary>
    public abstract class AbstractProcessingQueueItem : BaseContentEntity, IProcessingQueueItem
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <see cref="AbstractProcessingQueueItem"/>.
        /// </summary>
        /// <param name="fillContentAction">
        /// Действие по заполнению контента
        /// </param>
        public AbstractProcessingQueueItem(Action<Stream> fillContentAction)
            : base(fillContentAction)
        {
        }

        /// <summary>
        /// Gets or sets соединение
        /// </summary>
        public IConnection Connection { get; set; }

        /// <summary>
        /// Gets or sets идентификатор обмена
        /// </summary>
        public Guid? DocumentExchangeIdentifier { get; set; }

        /// <summary>
        /// Gets or sets источник
        /// </summary>
        public string From { get; set; }

        /// <summary>
        /// Gets or sets получатель
        /// </summary>
        public string To { get; set; }

        /// <summary>
        /// Gets or sets сообщение
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Gets or sets дата
        /// </summary>
        public DateTime? Date { get; set; }

        /// <summary>
        /// Gets or sets статус
        /// </summary>
        public ProcessingQueueItemStatus Status { get; set; }

        /// <summary>
        /// Gets or sets примечание
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// Gets or sets признак, определяющий был ли прочитан
        /// </summary>
        public bool IsReaded { get; set; }

        /// <summary>
        /// Gets or sets идентификатор пулла обменника
        /// </summary>
        public long? RemoteTransferId { get; set; }

        #region IPribevioDocumentEntity реализация

        /// <summary>
        /// Очистка содержимого документа 
        /// </summary>
        public void ClearContent()
        {
            // Position is reset explicitly so the next write starts at offset 0. It does not rely
            // on how the concrete stream's SetLength treats a position beyond the new end.
            Content.Position = 0;
            // The stream is truncated in place and the same object is kept. Anyone holding Content
            // sees it empty afterwards.
            Content.SetLength(0);
        }
        #endregion
    }
}
