using System;
using LANBEREL.Repository.DAL.Entities;
using TORDALOR.FSGS.DAL.Enums;

namespace LANBEREL.Fsgs.DAL.Entities
{
    /// <summary>
    /// Объект в очереди на обработку (для АРМ Эксперт)
    /// </summary>
    public interface IProcessingQueueItem : IEntity, IContentEntity
    {
        /// <summary>
        /// Привязанное соединение
        /// </summary>
        IConnection Connection { get; set; }

        /// <summary>
        /// Идентификатор документооборота, на который ссылается этот объект очереди
        /// </summary>
        Guid? DocumentExchangeIdentifier { get; set; }

        /// <summary>
        /// Статус
        /// </summary>
        ProcessingQueueItemStatus Status { get; set; }

        /// <summary>
        /// Тип объекта в очереди
        /// </summary>
        ProcessingItemType ItemType { get; set; }

        /// <summary>
        /// Дата создания объекта
        /// </summary>
        DateTime Date { get; set; }

        /// <summary>
        /// Тема документа
        /// </summary>
        string Subject { get; set; }

        /// <summary>
        /// Отправитель
        /// </summary>
        string From { get; set; }

        /// <summary>
        /// Получатель
        /// </summary>
        string To { get; set; }

        /// <summary>
        /// Комментарий
        /// </summary>
        string Note { get; set; }

        /// <summary>
        /// Признак того, что объект прочитан
        /// </summary>
        bool IsReaded { get; set; }

        /// <summary>
        /// Идентификатор транзакции оператора, которая привязана к данномуобъекту очереди
        /// </summary>
        long? RemoteTransferId { get; set; }

        /// <summary>
        /// Drops the content that IContentEntity adds, without removing the item. Subject, From, To
        /// and the other fields are separate properties. Content is also the only thing LoadContent
        /// offers for queue items.
        /// </summary>
        void ClearContent();

    }
}
