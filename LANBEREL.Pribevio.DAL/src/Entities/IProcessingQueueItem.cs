namespace LANBEREL.Pribevio.DAL.Entities
{
    using System;
    using LANBEREL.Pribevio.DAL.Enums;
    using LANBEREL.Repository.DAL.Entities;
    
    /// <summary>
    /// Интерфейс элемента очереди обработки
    /// </summary>
    public interface IProcessingQueueItem : IContentEntity
    {
        /// <summary>
        /// Gets or sets соединение
        /// </summary>
        IConnection Connection { get; set; }

        /// <summary>
        /// Gets or sets идентификатор обмена
        /// </summary>
        Nullable<System.Guid> DocumentExchangeIdentifier { get; set; }

        /// <summary>
        /// Gets or sets источник
        /// </summary>
        string From { get; set; }

        /// <summary>
        /// Gets or sets получатель
        /// </summary>
        string To { get; set; }

        /// <summary>
        /// Gets or sets сообщение
        /// </summary>
        string Subject { get; set; }

        /// <summary>
        /// Gets or sets дата
        /// </summary>
        Nullable<System.DateTime> Date { get; set; }

        /// <summary>
        /// Gets or sets статус
        /// </summary>
        ProcessingQueueItemStatus Status { get; set; }

        /// <summary>
        /// Gets or sets примечание
        /// </summary>
        string Note { get; set; }

        /// <summary>
        /// Gets or sets признак, определяющий был ли прочитан
        /// </summary>
        bool IsReaded { get; set; }

        /// <summary>
        /// Gets or sets идентификатор пулла обменника
        /// </summary>
        Nullable<long> RemoteTransferId { get; set; }

        /// <summary>
        /// Очистка содержимого документа 
        /// </summary>
        void ClearContent();
    }
}
