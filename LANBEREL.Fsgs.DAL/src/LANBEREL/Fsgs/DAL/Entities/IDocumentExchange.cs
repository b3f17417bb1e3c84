using System;
using System.Collections.Generic;

using LANBEREL.Repository.DAL.Entities;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Enums;

namespace LANBEREL.Fsgs.DAL.Entities
{
    /// <summary>
    /// Документооборот ФСГС
    /// </summary>
    public interface IDocumentExchange : IEntity
    {
        /// <summary>
        /// Соединение, которому принадлежит данный документооборот
        /// </summary>
        IConnection Connection { get; set; }

        /// <summary>
        /// Идентификатор документооборота
        /// </summary>
        string ExchangeID { get; set; }

        /// <summary>
        /// Тип документооборота
        /// </summary>
        ExchangeType Type { get; set; }

        /// <summary>
        /// Статус документооборота
        /// </summary>
        DocumentExchangeStatus Status {get;set;}

        /// <summary>
        /// Категория документооборота
        /// </summary>
        DocumentExchangeCategory Category {get;set;}

        /// <summary>
        /// Дата создания
        /// </summary>
        DateTime CreateDate { get; set; }

        /// <summary>
        /// Дата отправки/получения 
        /// </summary>
        DateTime? StartDate { get; set; }

        /// <summary>
        /// Дата окончания обработки объекта
        /// </summary>
        DateTime? FinishDate { get; set; }

        /// <summary>
        /// Признак того, что сообщение перемещено в архив
        /// </summary>
        bool IsArchive {get;set;}

        /// <summary>
        /// Признак просмотра документа
        /// </summary>
        bool Viewed {get;set;}

        /// <summary>
        /// Комментарий (результат приема)
        /// </summary>
        string Comment {get;set;}

        /// <summary>
        /// Описание документооборота
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Признак синхронизации (избранное)
        /// </summary>
        bool IsSynchronized { get; set; }

        /// <summary>
        /// Признак того, что документооборот мигрирован из внешней системы
        /// </summary>
        bool IsExternalMigrated { get; }

        /// <summary>
        /// Возникшие предупреждения (не препятствующие отправке)
        /// </summary>
        string Warning { get; set; }

        /// <summary>
        /// Добавление предупреждения
        /// </summary>
        /// <param name="warning">Предупреждение</param>
        void TryAddWarning(string warning);

        /// <summary>
        /// Добавление предупреждения
        /// </summary>
        /// <param name="extraWarning">Предупреждение</param>
        void AddWarning(string extraWarning);

        #region Read/write access

        /// <summary>
        /// Выдает коллекцию транзакций которые необходимо отправить
        /// (исходящие, еще невведенные)
        /// </summary>
        IEnumerable<ITransaction> TransactionsToSend
        {
            // Getter only, so callers cannot assign this set. The summary describes it as the
            // outgoing transactions still to be sent. It is a separate property from the
            // Transactions list that AddTransaction extends, so code that sends transactions reads
            // this property rather than filtering Transactions itself.
            get;
        }

        /// <summary>
        /// Выдает коллекцию транзакций у которых отсутствует контент сообщения
        /// (исходящие, еще невведенные)
        /// </summary>
        IEnumerable<ITransaction> TransactionsWithoutMime
        {
            // Getter only. Per the summary, a transaction belongs here when it has no message
            // content, which ITransaction exposes as MimeContent. Read this set after transactions
            // change rather than keeping an earlier result.
            get;
        }

        /// <summary>
        /// Транзакции
        /// </summary>
        IEnumerable<ITransaction> Transactions { get; set; }

        /// <summary>
        /// Добавление представления транзакции в документооборот
        /// </summary>
        /// <param name="type">Тип транзакции</param>
        /// <param name="direction">Направление транзакции</param>
        ITransaction AddTransaction(TransactionType type, TransactionDirection direction);

        /// <summary>
        /// Атрибуты документооборота
        /// </summary>
        IEnumerable<IDocumentExchangeAttribute> Attributes { get; set; }

        /// <summary>
        /// Добавление представления атрибута в документооборот
        /// </summary>
        /// <param name="type">Тип атрибута документооборота</param>
        /// <param name="value">Значение атрибута</param>
        IDocumentExchangeAttribute AddAttribute(AttributeType type, string value);

        /// <summary>
        /// Выделение значения атрибута с заданным типом
        /// </summary>
        /// <param name="attributeType">Тип атрибута документооборота</param>
        /// <returns>Значение атрибута</returns>
        string GetAttributeValue(AttributeType attributeType);

        /// <summary>
        /// Проверяет наличие атрибута с заданным типом
        /// </summary>
        /// <param name="attributeType">Тип атрибута документооборота</param>
        /// <returns>Наличие</returns>
        bool HasAttribute(AttributeType attributeType);


        /// <summary>
        /// Дата в часовом поясе местам
        /// </summary>
        DateTime CreateDateLocal { get; }

        /// <summary>
        /// Дата в часовом поясе местам
        /// </summary>
        DateTime? StartDateLocal { get; }

        /// <summary>
        /// Дата в часовом поясе местам
        /// </summary>
        DateTime? FinishDateLocal { get; }

        /// <summary>
        /// Статус в пользовательском формате
        /// </summary>
        string StatusUI { get; }

        /// <summary>
        /// Тип в пользовательском формате
        /// </summary>
        string TypeUI { get; }

        /// <summary>
        /// История 
        /// </summary>
        IEnumerable<IHistoryRecord> HistoryRecords { get; set; }

        /// <summary>
        /// Добавление записи истории обработки документа на сервере
        /// </summary>
        /// <param name="action">Состояние документа</param>
        /// <param name="date">Дата</param>
        /// <param name="details">Описание события</param>
        IHistoryRecord AddHistoryRecord(DocumentHistoryAction action, DateTime date, string details);

        #endregion
    }
}
